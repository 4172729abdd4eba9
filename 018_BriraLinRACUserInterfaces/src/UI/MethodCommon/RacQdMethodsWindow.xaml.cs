/*
 * Builds the product's variant of the bill methods window from an injected view model. The base
 * constructor runs first, then setting ViewModel goes through the base setter, which sets the data
 * context and forwards the pickers' double-clicks. The first tab's view model gets two more
 * handlers: a double-click moves the plan tree to the selected node, and a "PinTop" change closes
 * the window unless it is in hide mode.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.WorkContext;
using BriraLin.RAC.UserInterfaces.Toolbar;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    ///工序流程对话框，RAC中使用的界面
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class RacQdMethodsWindow : QdMethodsWindow
    {
        #region Constructor

        [ImportingConstructor]
        public RacQdMethodsWindow(ViewModels.QdMethodsWindowViewModel viewModel, QdDeViewModelDataManager dataManager)
        {
            // The base setter hooks the events here, so they are in place before
            // InitializeComponent binds the controls.
            ViewModel = viewModel;
            this.DataContext = ViewModel;
            this.InitializeComponent();
            // LINQ First throws if either sequence is empty, so the null check below only catches
            // a null item.
            var dataContext = ViewModel.QdTabUserControlViewModels.First().First();
            //双击查看构件属性
            if (dataContext != null)
            {
                // The tab's item list raises the double-click (this product's tab holds no nested child
                // view models).
                dataContext.MouseDoubleClick += (s, e) =>
                          {
                              // With nothing selected, nothing is relocated.
                              if (((QdTabUserControlViewModel)dataContext).CsCxPrjViewModel.CselectionViewModel.SelectedNodeInfo != null)
                              {
                                  // The dynamic cast picks the PlanTreeViewRelocate overload from
                                  // the runtime type of Target.
                                  ProjectEditor.Instance.PlanTreeViewRelocate((dynamic)((QdTabUserControlViewModel)dataContext).CsCxPrjViewModel.CselectionViewModel.SelectedNodeInfo.Target);
                              }
                          };
                ViewModel.QdTabUserControlViewModels.First().First().PropertyChanged += (s, e) =>
                        {
                            if (e.PropertyName != "PinTop") return;
                            if (IsHideMode == false)
                            {
                                this.Close();
                            }
                        };
                // With only one group, Last() gives the same view model as above, so it gets this
                // handler twice.
                ViewModel.QdTabUserControlViewModels.Last().First().PropertyChanged += (s, e) =>
                        {
                            if (e.PropertyName != "PinTop") return;
                            if (IsHideMode == false)
                            {
                                this.Close();
                            }
                        };
            }
        }

        #endregion
    }
}
