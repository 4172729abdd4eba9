/*
 * Backs a dialog that lets the user tick stages for statistics. InitData turns each stage name
 * into an unchecked list item. The Sure and Cancel commands set DialogResult to true or false and
 * raise its change notification. GetSelectedStage then returns the names of the ticked items in
 * list order. InitData must run before GetSelectedStage, since the list is null until then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel;

using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;



namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel
{
    /// <summary>
    /// Non-shared export: each MEF import gets a fresh dialog model with no selection.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class StatisticsByStageWindowViewModel:NotificationObject
    {
        /// <summary>
        /// Null until one of the two commands runs.
        /// </summary>
        private bool? dialogResult;

        private IList<StatisticsListBoxViewModel> listBoxViewModels;

        private DelegateCommand sureCommand;
        private DelegateCommand cancleCommand;

        public StatisticsByStageWindowViewModel() 
        {
            // Both commands are created once here; their setters allow replacing them but raise no
            // notification.
            SureCommand = new DelegateCommand(SureCommandExecute);
            CancleCommand = new DelegateCommand(CancleCommandExecute);

        }

        public IList<StatisticsListBoxViewModel> ListBoxViewModels
        {
            get { return listBoxViewModels; }
            set
            {
                listBoxViewModels = value;
                this.RaisePropertyChanged(() => this.ListBoxViewModels);
            }
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                this.dialogResult = value;
                this.RaisePropertyChanged(() => this.DialogResult);
            }
        }

        public DelegateCommand SureCommand
        {
            get { return sureCommand; }
            set { sureCommand = value; }
        }

        public DelegateCommand CancleCommand
        {
            get { return cancleCommand; }
            set { cancleCommand = value; }
        }

        public void SureCommandExecute()
        {
            this.DialogResult = true;
        }

        public void CancleCommandExecute()
        {
            this.DialogResult = false;
        }

        public void InitData(IEnumerable<String> stageNames) 
        {
            // Each call replaces the whole list; duplicate names become separate items, and an
            // empty sequence gives an empty list.
            this.ListBoxViewModels = new List<StatisticsListBoxViewModel>();
            StatisticsListBoxViewModel listBoxViewModel;
            foreach (String name in stageNames)
            {
                listBoxViewModel = new StatisticsListBoxViewModel()
                {
                    IsCheck = false,
                    Name = name,
                };
                ListBoxViewModels.Add(listBoxViewModel);
            }
        }

        /// <summary>
        /// Returns a new list that is empty when nothing is checked; for example, items A
        /// (checked), B and C (checked) yield A and C in that order.
        /// </summary>
        public IList<String> GetSelectedStage() 
        {
            List<String> names = new List<String>();
            foreach (StatisticsListBoxViewModel listBoxViewModel in ListBoxViewModels)
            {
                if (listBoxViewModel.IsCheck) 
                {
                    names.Add(listBoxViewModel.Name);
                }
            }
            return names;
        }
    }
}
