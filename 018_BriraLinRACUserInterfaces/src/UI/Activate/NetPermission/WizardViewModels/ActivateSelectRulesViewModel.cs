using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.ExtensionService.Core.Behaviors;
using BriraLin.RAC.UserInterfaces.Core.ViewModels;
using BriraLin.RAC.UserInterfaces.Properties;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels
{
    internal class ActivateSelectRulesViewModel : WizardViewModelBase
    {
        #region Fields and Properties

        /// <summary>
        /// These four fields are filled only through the matching write-only properties below, so
        /// outside code can replace a callback but never read it back.
        /// </summary>
        private Action _firstSelect; // 记录首次加载界面时，需要选中的选项
        private Action _nonFirstSelect; // 记录非首次加载界面时，需要选中的选项
        private Action _activateFirstSelect; // Activate相关记录首次加载界面时，需要选中的选项
        private Action _activateNonFirstSelect; // Activate相关记录非首次加载界面时，需要选中的选项
        
        /// <summary>
        /// 版权声明
        /// </summary>
        public string CopyRightBy
        {
            get { return RACUserInterfacesResource.ADDRACACTIVATECOPYRIGHT; }
        }

        /// <summary>
        /// 记录首次加载界面时，需要选中的选项
        /// </summary>
        public Action FirstSelect
        {
            set { _firstSelect = value; }
        }

        /// <summary>
        /// 记录非首次加载界面时，需要选中的选项
        /// </summary>
        public Action NonFirstSelect
        {
            set { _nonFirstSelect = value; }
        }

        /// <summary>
        /// Activate相关记录首次加载界面时，需要选中的选项
        /// </summary>
        public Action ActivateFirstSelect
        {
            set { _activateFirstSelect = value; }
        }

        /// <summary>
        /// Activate相关记录非首次加载界面时，需要选中的选项
        /// </summary>
        public Action ActivateNonFirstSelect
        {
            set { _activateNonFirstSelect = value; }
        }

        /// <summary>
        /// Both commands are assigned in CreateCommands; the private setters keep outside code from
        /// swapping them.
        /// </summary>
        public ICommand NextCommand { get; private set; }

        public ICommand PreviousCommand { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Commands are created here rather than lazily, so a view bound right after construction
        /// never sees a null NextCommand or PreviousCommand.
        /// </summary>
        public ActivateSelectRulesViewModel()
        {
            CreateCommands();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calling this again replaces both command objects with fresh instances.
        /// </summary>
        public void CreateCommands()
        {
            InitializeNextCommand();

            InitializePreviousCommand();
        }

        private void InitializeNextCommand()
        {
            // The command parameter is ignored; every execution asks the base class for the next
            // wizard view, and the command has no can-execute condition.
            NextCommand = new DelegateCommand<object>(obj =>
                                                          {
                                                              OnRequestNextWizardView();
                                                          });
        }

        private void InitializePreviousCommand()
        {
            PreviousCommand = new DelegateCommand<object>(
                obj => { OnRequestPreviousWizardView(); });
        }

        public BackgroundWorker BackgroundWorkerSelectRule { get; private set; }

        /// <summary>
        /// BackgroundWorkerSelectRule stays null until this method runs; the worker reports no
        /// progress and cannot be cancelled.
        /// </summary>
        private void InitializeBackgroundWorkerSelectRule()
        {
            BackgroundWorkerSelectRule = new BackgroundWorker();
            BackgroundWorkerSelectRule.WorkerReportsProgress = false;
            BackgroundWorkerSelectRule.WorkerSupportsCancellation = false;
            BackgroundWorkerSelectRule.DoWork += BackgroundWorkerSelectRule_DoWork;
            BackgroundWorkerSelectRule.RunWorkerCompleted += BackgroundWorkerSelectRule_RunWorkerCompleted;
        }

        private void BackgroundWorkerSelectRule_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void BackgroundWorkerSelectRule_DoWork(object sender, DoWorkEventArgs e)
        {
           
        }

        /// <summary>
        /// 部分模式相关选中项
        /// </summary>
        /// <param name="isChecked"></param>
        /// <param name="children"></param>
        void CheckNodeTree(bool isChecked, IList<RuleCheckableNode> children)
        {
            // An empty list returns at once, so RuleService.Select is not called with nothing to
            // visit.
            if (children.Count <= 0)
            {
                return;
            }
            // The callback writes isChecked into the Checked flag of each node that
            // RuleService.Select passes to it, so a single call checks or unchecks a whole set of
            // rule nodes.
            RuleService.Select(children, entity =>
                                             {
                                                 entity.Checked = isChecked;
                                                 return entity != entity;
                                             });
        }

        #endregion
    }
}
