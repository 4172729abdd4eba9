namespace BriraLin.RAC.UserInterfaces.UI.CalculateAll.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BriraLin.Framework;
    using BriraLin.GclZaojiaAPI.Logic;
    using BriraLin.RAC.Core.Core.GclAddIn;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.Message;
    using BriraLin.RAC.UserInterfaces.Common.ProgressBar;

    /// <summary>
    /// The dialog's own state: whether it is shown, its status line, the components it takes and how
    /// it runs its steps.
    /// </summary>
    public partial class CalculateAllViewModel
    {
        readonly CalculateAllVisualManager _visualManager = new CalculateAllVisualManager();
        string _componentStatusMessage;
        MessageType _componentStatusMessageType;

        /// <summary>
        /// Raised after each filter change (the views that show the filtered components follow).
        /// </summary>
        public event Action ApplyFilterOnSwitchOffEvent;

        /// <summary>
        /// The filtered components above and below ground.
        /// </summary>
        public CalculateAllVisualManager VisualManager
        {
            get { return _visualManager; }
        }

        /// <summary>
        /// Set once the window is shown: filter changes apply from then on.
        /// </summary>
        public bool IsLoaded
        {
            get { return _IsLoaded; }
            set { _IsLoaded = value; }
        }

        /// <summary>
        /// The status line: the count of components the filters leave, or what the dialog did last.
        /// </summary>
        public string ComponentStatusMessage
        {
            get { return _componentStatusMessage; }
            private set
            {
                _componentStatusMessage = value;
                this.RaisePropertyChanged(() => this.ComponentStatusMessage);
            }
        }

        public MessageType ComponentStatusMessageType
        {
            get { return _componentStatusMessageType; }
            private set
            {
                _componentStatusMessageType = value;
                this.RaisePropertyChanged(() => this.ComponentStatusMessageType);
            }
        }

        void UserComponentStatusMessage(string message, MessageType messageType = MessageType.Normal)
        {
            this.ComponentStatusMessageType = messageType;
            this.ComponentStatusMessage = message;
        }

        /// <summary>
        /// The components the filters leave, by type.
        /// </summary>
        IDictionary<ComponentType, IList<ModelInstance>> SelectedComponents()
        {
            _selectedComponents = GetFilteredComponents().GroupBy(i => i.ComponentType)
                .ToDictionary(g => g.Key, g => (IList<ModelInstance>)g.ToList());
            return _selectedComponents;
        }

        /// <summary>
        /// The time filter is on and leaves no component.
        /// </summary>
        bool IsTimeFilterEmpty()
        {
            return this.TimeIsExpanded && this.TimeFilterViewModel != null && !GetFilteredComponents().Any();
        }

        /// <summary>
        /// The cost program (造价) is set up for the add-in.
        /// </summary>
        bool IsInstalled()
        {
            return new GclZaojiaManager().ZaojiaIsInstalled();
        }

        /// <summary>
        /// Hands the calculated document to the cost program.
        /// </summary>
        void ZaojiaStatisticsTransmit()
        {
            if (!new GclZaojiaManager().TransmitDocument())
            {
                throw new InvalidOperationException("造价程序未能启动，无法传输数据");
            }
        }

        /// <summary>
        /// Runs the steps in their order; the first that fails stops the rest, and its error is shown.
        /// </summary>
        void ShowProcess(IList<StepInfo> steps)
        {
            foreach (var step in steps)
            {
                try
                {
                    step.Run();
                }
                catch (Exception ex)
                {
                    this.UserComponentStatusMessage(step.ShortDescription + "：" + ex.Message, MessageType.Error);
                    MessageBoxEx.Show(ex.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Graphics can be drawn: a project model is open.
        /// </summary>
        CalculateAllGraphService CanDrawGraphService
        {
            get { return new CalculateAllGraphService(); }
        }

        /// <summary>
        /// Whether the dialog's graphic check can draw: only over an open project model.
        /// </summary>
        class CalculateAllGraphService
        {
            public bool CanDrawGraph()
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager != null && manager.CurrentModel != null;
            }
        }
    }
}
