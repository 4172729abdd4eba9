using System;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels
{
    /// <summary>
    /// The other half of the manual judgement window's view model: the mode it judges in, the
    /// saving it asks the host to run (in the host's context, through TransactionEventHandlerEvent),
    /// and its window's life.
    /// </summary>
    public partial class ManualJudgeWindowViewModel
    {
        private JudgeMode judgeMode = JudgeMode.None;

        /// <summary>
        /// The mode the window judges in (Decompose while it splits walls; None while it judges
        /// none).
        /// </summary>
        public JudgeMode JudgeMode
        {
            get { return judgeMode; }
            set
            {
                judgeMode = value;
                RaisePropertyChanged(() => JudgeMode);
            }
        }

        /// <summary>
        /// Raised to have the host save the judgement (in the host's context).
        /// </summary>
        public event Action<UIApplication> TransactionEventHandlerEvent;

        /// <summary>
        /// The component types changed: the window shows its choices again.
        /// </summary>
        public void UpdateComponentTypeProperties()
        {
            RaisePropertyChanged(() => ExteriorSelected);
            RaisePropertyChanged(() => InteriorSelected);
        }

        /// <summary>
        /// The window begins finding walls by hand: nothing chosen, nothing saved yet.
        /// </summary>
        public void FindWalls()
        {
            ExteriorSelected = false;
            InteriorSelected = false;
            JudgeMode = JudgeMode.ModeWithRoom;
        }

        /// <summary>
        /// The window is gone: it judges in no mode.
        /// </summary>
        public void ViewDeactivated()
        {
            JudgeMode = JudgeMode.None;
        }

        /// <summary>
        /// The window's choice is made: the host saves the judgement (the application is handed on
        /// when the host has it).
        /// </summary>
        public void RequestSave()
        {
            var handler = TransactionEventHandlerEvent;
            if (handler != null)
            {
                handler(null);
            }
        }

        /// <summary>
        /// The walls' data of the model was saved with the choice: the choice is done.
        /// </summary>
        public void SaveWallExtraDatasForDocumentModel()
        {
            ExteriorSelected = false;
        }

        /// <summary>
        /// The storeys' data of the model was saved with the choice: the choice is done.
        /// </summary>
        public void SaveWallExtraDataLayers()
        {
            InteriorSelected = false;
        }
    }

    /// <summary>
    /// The other half of the automatic judgement window's view model: its choices shown again when
    /// the component types change, and reset when its window is gone.
    /// </summary>
    public partial class AutoJudgeWindowViewModel
    {
        public void UpdateComponentTypeProperties()
        {
            RaisePropertyChanged(() => ModeCollection);
        }

        public void ViewDeactivated()
        {
            ModeResult = JudgeMode.None;
        }
    }
}
