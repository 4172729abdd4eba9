/*
 * Supplies a method-management view model that forwards its import, export and reset commands to a
 * shared DeViewModel and ignores the base class's node-change, clear and default hooks.
 * InitUpholder must run first: it stores the upholder, derives its component type, swaps in the
 * navigator's DeViewModel and relays that object's property changes as a change of the DeViewModel
 * property.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels
{
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [Export]
    public class DeMethodManageViewModel : MethodManageViewModelBase
    {
        /// <summary>
        /// MEF sets this on composition, but InitUpholder later replaces it with the navigator's
        /// instance, so commands reach whichever object was assigned last.
        /// </summary>
        [Import]
        public QdDeViewModel.DeViewModel DeViewModel
        {
            get { return _deViewModel; }
            private set
            {
                _deViewModel = value;
            }
        }
        private QdDeViewModel.DeViewModel _deViewModel;
        public IMethodUpholder MethodUpholder { get; private
           set; }

        /// <summary>
        /// Empty overrides: switching between model and parameter views or entering and leaving
        /// nodes changes no state here.
        /// </summary>
        protected override void OnChangeToModel(ComponentItemNode root)
        {

        }
        protected override void OnChangeToParam(ComponentItemNode root)
        {

        }
        protected override void OnModelComponentNodeLeave(ComponentItemNode node)
        {

        }
        protected override void OnModelComponentNodeIn(ComponentItemNode node)
        {
        }
        protected override void OnParamComponentNodeLeave(ComponentItemNode node)
        {
        }
        protected override void OnParamComponentNodeIn(ComponentItemNode node)
        {
        }
        protected override void Clear()
        {
        }
        protected override void SetDefaultCommandExecute(bool? parameter)
        {
        }
        /// <summary>
        /// Every command below forwards to DeViewModel, so it must be non-null when a command runs.
        /// </summary>
        protected override void ImportCurrentNodeCommandExecute()
        {
            DeViewModel.ImportCurrentNodeCommandExecute();
        }
        protected override void ImportAllNodesCommandExecute()
        {
            DeViewModel.ImportAllNodesCommandExecute();
            
        }
        protected override void ClearAndImportAllNodesCommandExecute()
        {
            DeViewModel.ClearAndImportAllNodesCommandExecute();
        }
        protected override void ExportCommandExecute()
        {
            DeViewModel.ExportCommandExecute();
        }
        protected override void ResetCommandExecute()
        {
            DeViewModel.ResetCommandExecute();
            
        }
        public void InitUpholder(IMethodUpholder upholder)
        {
            InitAttrViewConfigs();
            this.MethodUpholder = upholder;
            // For a Quantities method the calculation method is used in its place, and the
            // upholder's component type is that method's root.
            var method = upholder.Method.MethodType == MethodType.Quantities ?
                upholder.Method.CalcMethod : upholder.Method;
            // The cast fails at run time if the chosen method's root is not a ComponentType.
            this.MethodUpholder.ComponentType = (BriraLin.RAC.Core.DB.Component.Types.ComponentType)method.Root;
            this.MethodUpholder.AllParams = upholder.AllParams;
            DeViewModel = DeViewModel = upholder.MethodManageParent.NavigatorInstance.DeViewModel;
            DeViewModel.PropertyChanged += DeViewModel_PropertyChanged;
        }

        /// <summary>
        /// Any property change on DeViewModel, whatever its name, is re-raised as a change of the
        /// DeViewModel property, so bindings through it re-read their values.
        /// </summary>
        void DeViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(()=>DeViewModel);
        }
    }
}
