/*
 * Drives a shared dialog that picks which of four foundation kinds (DuJi, FaBan, KengJi, TiaoJi)
 * to create, and hands them on when confirmed. On confirm, each level list of the imported
 * DianCengSettingsViewModel is checked against the names in
 * UserComponentViewModel.ViewSetDictionary. A mismatch lets the user choose whether creation runs.
 * When creation runs, the four selection flags become a list of ConstructType values passed to
 * UserComponentViewModel.ConfirmCommand. ShowConstructTypeCommand only reports the names in
 * SelectedConstructTypes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using System.Windows;
using System.Windows.Controls;
using System.Text;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel
{
    /// <summary>
    /// MEF builds one shared instance per container, so the flags and IsConfirmed keep their values
    /// each time the dialog is shown again.
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.Shared)]
    public class DianCengCreationViewModel : NotificationObject
    {
        private DianCengSettingsViewModel _dianCengSettingsViewModel;
        private readonly IComponentGroupManager _componentGroupManager;
        private bool _isConfirmed;
        private bool _autoRayout;
        private bool _duJiIsSelected;
        private bool _faBanIsSelected;
        private bool _kengJiIsSelected;
        private bool _tiaoJiIsSelected;
        private IList<ConstructType> _selectedConstructType;
        private DelegateCommand<Window> _confirmCommand;
        private ICommand _showConstructTypeCommand;

        /// <summary>
        /// MEF fills this after the constructor has run, so it is still null inside the
        /// constructor; ConfirmCommandExec reads its level lists through the backing field.
        /// </summary>
        [Import]
        public DianCengSettingsViewModel DianCengSettingsViewModel
        {
            get { return _dianCengSettingsViewModel; }
            set { _dianCengSettingsViewModel = value; RaisePropertyChanged("DianCengSettingsViewModel"); }
        }
        /// <summary>
        /// Set true only when the user answers No to the level-change prompt; nothing here sets it
        /// back to false.
        /// </summary>
        public bool IsConfirmed
        {
            get { return _isConfirmed; }
            set { _isConfirmed = value; RaisePropertyChanged("IsConfirmed"); }
        }
        public bool AutoLayout
        {
            get { return _autoRayout; }
            set { _autoRayout = value; RaisePropertyChanged("AutoLayout"); }
        }
        /// <summary>
        /// The four flags decide which ConstructType values go to the creation command, always in
        /// the order DuJi, FaBan, KengJi, TiaoJi.
        /// </summary>
        public bool DuJiIsSelected
        {
            get { return _duJiIsSelected; }
            set { _duJiIsSelected = value; RaisePropertyChanged("DuJiIsSelected"); }
        }
        public bool FaBanIsSelected
        {
            get { return _faBanIsSelected; }
            set { _faBanIsSelected = value; RaisePropertyChanged("FaBanIsSelected"); }
        }
        public bool KengJiIsSelected
        {
            get { return _kengJiIsSelected; }
            set { _kengJiIsSelected = value; RaisePropertyChanged("KengJiIsSelected"); }
        }
        public bool TiaoJiIsSelected
        {
            get { return _tiaoJiIsSelected; }
            set { _tiaoJiIsSelected = value; RaisePropertyChanged("TiaoJiIsSelected"); }
        }
        /// <summary>
        /// Read only by ShowConstructTypeCommandExec, where null shows as empty text.
        /// </summary>
        public IList<ConstructType> SelectedConstructTypes
        {
            get { return _selectedConstructType; }
            set { _selectedConstructType = value; RaisePropertyChanged("SelectedConstructTypes"); }
        }
       
        private string _selectedConstructTypeNames;
        public string SelectedConstructTypeNames
        {
            get { return _selectedConstructTypeNames; }
            set { _selectedConstructTypeNames = value; RaisePropertyChanged("SelectedConstructTypeNames"); }
        }

        /// <summary>
        /// 确认命令（绑定执行，Window）
        /// </summary>
        public DelegateCommand<Window> ConfirmCommand
        {
            // The command parameter must be the dialog's own Window, since ConfirmCommandExec sets
            // its DialogResult and closes it.
            get { return _confirmCommand; }
            private set { _confirmCommand = value; }
        }

        public ICommand ShowConstructTypeCommand
        {
            get { return _showConstructTypeCommand; }
            private set { _showConstructTypeCommand = value; }
        }

        /// <summary>
        /// First finds which kinds have a level missing from ViewSetDictionary, then either asks
        /// the user or goes straight to creation; both paths that create run the same steps.
        /// </summary>
        private void ConfirmCommandExec(Window thisWindow)
        {
            var checkedConstructTypeList = new List<string>();
            // A kind is flagged when any of its levels has a Name not among the ViewSetDictionary
            // names; an empty level list never flags. The name list is rebuilt for every level
            // checked.
            if (_dianCengSettingsViewModel.AoDuJiLevels.Any(x => UserComponentViewModel.ViewSetDictionary.Select(c => c.Name).ToList().Contains(x.Name) == false))
            {
                checkedConstructTypeList.Add("独基");
            }
            if (_dianCengSettingsViewModel.AoFaBanLevels.Any(x => UserComponentViewModel.ViewSetDictionary.Select(c => c.Name).ToList().Contains(x.Name) == false))
            {
                checkedConstructTypeList.Add("筏板");
            }
            if (_dianCengSettingsViewModel.AoKengJiLevels.Any(x => UserComponentViewModel.ViewSetDictionary.Select(c => c.Name).ToList().Contains(x.Name) == false))
            {
                checkedConstructTypeList.Add("坑基");
            }
            if (_dianCengSettingsViewModel.AoTiaoJiLevels.Any(x => UserComponentViewModel.ViewSetDictionary.Select(c => c.Name).ToList().Contains(x.Name) == false))
            {
                checkedConstructTypeList.Add("条基");
            }
            if (checkedConstructTypeList.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                foreach (var constructTypeName in checkedConstructTypeList)
                {
                    // Before the first name the builder holds only "(", so separators fall between
                    // names: with DuJi and TiaoJi flagged the text begins (独基、条基).
                    if (sb.Length != 1)
                        sb.Append("、");
                    sb.Append(constructTypeName);
                }
                sb.Append(")");
                sb.Append("的层数变更，删除构件还是新建构件？是删除");
                // Yes rebuilds the view set and creates; No closes the dialog with IsConfirmed set
                // and nothing created.
                var mResult = System.Windows.MessageBox.Show(sb.ToString(), "提示", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (mResult == MessageBoxResult.Yes)
                {
                    // The dictionary is cleared and fetched again before the command runs; the
                    // mismatch check above used the contents held before this.
                    UserComponentViewModel.ViewSetDictionary = null;
                    UserComponentViewModel.GetViewSetDictionary();
                    var selectedConstruct_temp = new ObservableCollection<ConstructType>();
                    //选中几项则就要新建几项
                    if (DuJiIsSelected)
                    {
                        selectedConstruct_temp.Add(ConstructType.IsIndependentFoundation);
                    }
                    if (FaBanIsSelected)
                    {
                        selectedConstruct_temp.Add(ConstructType.IsSlab);
                    }
                    if (KengJiIsSelected)
                    {
                        selectedConstruct_temp.Add(ConstructType.IsPitFoundation);
                    }
                    if (TiaoJiIsSelected)
                    {
                        selectedConstruct_temp.Add(ConstructType.IsStripFooting);
                    }

                    // DialogResult is set before the command runs, so the caller sees true even
                    // when CanExecute turns the command down.
                    thisWindow.DialogResult = true;
                    // With no flag selected an empty collection is still offered; whether it runs
                    // is left to the command's CanExecute.
                    if (UserComponentViewModel.ConfirmCommand.CanExecute(selectedConstruct_temp))
                    {
                        UserComponentViewModel.ConfirmCommand.Execute(selectedConstruct_temp);
                    }
                    thisWindow.Close();
                }
                else
                {
                    // The window returns true here too, so only IsConfirmed tells this path apart
                    // from creation.
                    IsConfirmed = true;
                    thisWindow.DialogResult = true;
                    thisWindow.Close();
                }
            }
            else
            {
                // No level mismatch: the same steps as the Yes branch, without asking.
                UserComponentViewModel.ViewSetDictionary = null;
                UserComponentViewModel.GetViewSetDictionary();
                var selectedConstruct_temp = new ObservableCollection<ConstructType>();
                //选中几项则就要新建几项
                if (DuJiIsSelected)
                {
                    selectedConstruct_temp.Add(ConstructType.IsIndependentFoundation);
                }
                if (FaBanIsSelected)
                {
                    selectedConstruct_temp.Add(ConstructType.IsSlab);
                }
                if (KengJiIsSelected)
                {
                    selectedConstruct_temp.Add(ConstructType.IsPitFoundation);
                }
                if (TiaoJiIsSelected)
                {
                    selectedConstruct_temp.Add(ConstructType.IsStripFooting);
                }

                thisWindow.DialogResult = true;
                if (UserComponentViewModel.ConfirmCommand.CanExecute(selectedConstruct_temp))
                {
                    UserComponentViewModel.ConfirmCommand.Execute(selectedConstruct_temp);
                }
                thisWindow.Close();
            }
        }

        private void ShowConstructTypeCommandExec()
        {
            // Each type's text is followed by a space; IsSlab and IsPitFoundation give "IsSlab
            // IsPitFoundation ". The box is shown even when the text is empty.
            SelectedConstructTypeNames = SelectedConstructTypes == null
                ? string.Empty
                : SelectedConstructTypes.Aggregate(string.Empty, (current, selectedConstructType) => current + selectedConstructType + " ");
            System.Windows.MessageBox.Show(SelectedConstructTypeNames, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// The commands are made once here, so later bindings always see the same instances.
        /// </summary>
        [ImportingConstructor]
        public DianCengCreationViewModel(IComponentGroupManager componentGroupManager)
        {
            _componentGroupManager = componentGroupManager;

            ConfirmCommand = new DelegateCommand<Window>(ConfirmCommandExec);
            ShowConstructTypeCommand = new DelegateCommand(ShowConstructTypeCommandExec);
        }
    }
}
