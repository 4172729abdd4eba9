/*
 * A dialog view model, exported through MEF with a fresh instance per import, for choosing which
 * library components a name format applies to. InitData reads the enabled component classes from
 * the injected group manager and builds one unchecked tree node per class. It then checks the
 * nodes named in a ';'-separated string. Each node receives CheckChange as a callback, and
 * CheckChange rebuilds SelectedComponents as the ';'-joined names of the checked nodes. The
 * select-all, clear and reverse commands change node states only after a list exists.
 * ConfirmCommand sets DialogResult to true so the view can close with the choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Input;
using C1.WPF;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class NameFormatComponentSelectViewModel : NotificationObject
    {
        /// <summary>
        /// Source of the component classes listed; set by the importing constructor or the
        /// GroupManager setter, and InitData throws when it is null.
        /// </summary>
        private IComponentGroupManager _currentGroupManager;

        /// <summary>
        /// Checked component names joined by ';' in list order, e.g. nodes A and C checked out of
        /// A, B, C gives "A;C".
        /// </summary>
        private String _selectedComponents;

        private ObservableCollection<NameFormatComponentTreeNode> _componentTreeDatas;

        private ICommand _selectAllCommand;
        private ICommand _removeAllCommand;

        private ICommand _checkedCommand;
        private ICommand _reverseCommand;

        /// <summary>
        /// 当前构件库管理器
        /// </summary>
        public IComponentGroupManager GroupManager
        {
            get { return this._currentGroupManager; }
            set { this._currentGroupManager = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [ImportingConstructor]
        public NameFormatComponentSelectViewModel(IComponentGroupManager componentGroupManager)
        {
            this._currentGroupManager = componentGroupManager;

            this.BindCommand();
        }

        public String SelectedComponents
        {
            get { return this._selectedComponents; }
            private set
            {
                if (this._selectedComponents != value)
                {
                    this._selectedComponents = value;
                    this.RaisePropertyChanged("SelectedComponents");
                }
            }
        }

        public ObservableCollection<NameFormatComponentTreeNode> ComponentTreeDatas
        {
            get { return this._componentTreeDatas; }
            private set
            {
                if (this._componentTreeDatas != value)
                {
                    this._componentTreeDatas = value;
                    this.RaisePropertyChanged("ComponentTreeDatas");
                }
            }
        }



        //全选,清空
        public ICommand SelectAllCommand
        {
            get { return this._selectAllCommand; }
            private set
            {
                if (this._selectAllCommand != value)
                {
                    this._selectAllCommand = value;
                    this.RaisePropertyChanged("SelectAllCommand");
                }
            }
        }

        public ICommand RemoveAllCommand
        {
            get { return this._removeAllCommand; }
            private set
            {
                if (this._removeAllCommand != value)
                {
                    this._removeAllCommand = value;
                    this.RaisePropertyChanged("RemoveAllCommand");
                }
            }
        }
        //选中，反选
        public ICommand CheckedCommand
        {
            get { return this._checkedCommand; }
            private set
            {
                if (this._checkedCommand != value)
                {
                    this._checkedCommand = value;
                    this.RaisePropertyChanged("CheckedCommand");
                }
            }
        }

        public ICommand ReverseCommand
        {
            get { return this._reverseCommand; }
            private set
            {
                if (this._reverseCommand != value)
                {
                    this._reverseCommand = value;
                    this.RaisePropertyChanged("ReverseCommand");
                }
            }
        }

        /// <summary>
        /// Stays null until ConfirmCommand runs; nothing in this class sets it to false.
        /// </summary>
        private bool? _dialogResult;

        /// <summary>
        /// The split character a new split key of a name format shows.
        /// </summary>
        public string DefaultSymbol
        {
            get { return "-"; }
        }

        /// <summary>
        /// What the example name shows for a key just added in place of its own text.
        /// </summary>
        public string DefaultCustomSymbol
        {
            get { return "*"; }
        }

        /// <summary>
        /// Null while choosing; true once confirmed.
        /// </summary>
        public bool? DialogResult
        {
            get { return this._dialogResult; }
            set
            {
                this._dialogResult = value;
                this.RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// 确认: the checked components are the choice.
        /// </summary>
        public ICommand ConfirmCommand { get; private set; }

        /// <summary>
        /// Lists the components with those named (';'-separated) checked.
        /// </summary>
        public void Initialize(String selectedComponents)
        {
            // InitData builds the list and marks the named nodes.
            this.InitData(selectedComponents);
            // CheckChange then recomputes SelectedComponents from the new list. This also covers
            // an empty input, which resets the summary to "". Example: "Beam;Column" with Column
            // disabled checks only Beam, giving "Beam".
            this.CheckChange();
        }

        private void BindCommand()
        {
            // The DialogResult setter raises its change notification on every set, even when the
            // value is already true.
            this.ConfirmCommand = new DelegateCommand(() => this.DialogResult = true);
            this.SelectAllCommand = new DelegateCommand(SelectAll);
            this.RemoveAllCommand = new DelegateCommand(RemoveAll);
            this.CheckedCommand = new DelegateCommand(Checked);
            this.ReverseCommand = new DelegateCommand(Reverse);
        }



        #region Command Method

        private void SelectAll()
        {
            if (this.ComponentTreeDatas == null)
            {
                return;
            }
            // ToList materializes the matching nodes so List.ForEach can run. Only Unchecked nodes
            // change, so a node in any other state keeps it.
            this.ComponentTreeDatas.Where(p => p.CheckBox == CheckBoxState.Unchecked).ToList().ForEach(p => p.CheckBox = CheckBoxState.Checked);
        }

        private void RemoveAll()
        {
            if (this.ComponentTreeDatas == null)
            {
                return;
            }
            // Only Checked nodes are reset; a node in any other state keeps it.
            this.ComponentTreeDatas.Where(p => p.CheckBox == CheckBoxState.Checked).ToList().ForEach(p => p.CheckBox = CheckBoxState.Unchecked);
        }

        private void Checked()
        {
            if (this.ComponentTreeDatas == null)
            {
                return;
            }
        }

        private void Reverse()
        {
            if (this.ComponentTreeDatas == null)
            {
                return;
            }
            this.ComponentTreeDatas.ToList().ForEach(p =>
            {
                // Any state other than Checked becomes Checked. For example, states Checked,
                // Unchecked, Checked become Unchecked, Checked, Unchecked.
                p.CheckBox = p.CheckBox == CheckBoxState.Checked ? CheckBoxState.Unchecked : CheckBoxState.Checked;
            });
        }

        #endregion

        public void InitData(String selectedComponents)
        {
            if (this._currentGroupManager == null)
            {
                // InitData cannot run without a group manager, so it throws here before touching
                // the list.
                throw new ArgumentNullException("未设置构件库管理器");
            }
            
            // Only enabled library components are listed, ordered by the numeric value of their key
            // so the list order is stable between calls.
            IEnumerable<string> list = this._currentGroupManager.ComponentClassesByTypes.Where
                (p => p.Value.Enable)
                .OrderBy(x => (int)x.Key)
                .Select(p => p.Value.Name);

            // Every node starts Unchecked, with its name as both component and content. Replacing
            // the whole collection raises ComponentTreeDatas so the bound view picks up the new
            // list.
            this.ComponentTreeDatas = new ObservableCollection<NameFormatComponentTreeNode>(list.Select(p => new NameFormatComponentTreeNode(p, this.CheckChange) { CheckBox = CheckBoxState.Unchecked, Content = p }));
            // Null, empty or whitespace input leaves every node unchecked.
            if (String.IsNullOrWhiteSpace(selectedComponents))
            {
                return;
            }
            // No entries are removed and nothing is trimmed. "A;;B" yields "A", "", "B", and "A;
            // B" yields " B", which matches no name " B"-less.
            var nameslist = selectedComponents.Split(new String[]{";"},StringSplitOptions.None).ToList();
            
            this.ComponentTreeDatas.ToList().ForEach(p =>
            {
                // The match is exact and case-sensitive, and names not in the list are ignored.
                if (nameslist.Contains(p.Component))
                {
                    p.CheckBox = CheckBoxState.Checked;
                }
            });
        }

        private bool CheckChange()
        {
            // This reads the field directly, so InitData must have built the list first.
            var selectedComponents = this._componentTreeDatas.Where(p => p.CheckBox == CheckBoxState.Checked).Select(p => p.Component);
            this.SelectedComponents = String.Join(";", selectedComponents);
            // The result is always true.
            return true;
        }
    }

}
