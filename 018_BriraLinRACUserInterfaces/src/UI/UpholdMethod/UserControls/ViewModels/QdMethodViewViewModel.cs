/*
 * Groups, for the method-view window, the bill-tree, quota-tree, work-content and calculation-rule
 * view models that MEF injects.
 */
namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels
{
    using MethodCommon.UserControls.ViewModels;
    using System.ComponentModel.Composition;
    using Microsoft.Practices.Prism.ViewModel;
    using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;

    /// <summary>
    /// NonShared gives each import its own instance together with its own injected child view
    /// models.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdMethodViewViewModel : NotificationObject
    {
        [Import]
        public QdItemsViewModel QdItemsViewModel { get; set; }
        [Import]
        public DeItemsViewModel DeItemsViewModel { get; set; }
        [Import]
        public WorkContentControlViewModel WorkContentViewModel { get; set; }
        [Import]
        public CalRuleViewModel CalRuleViewModel { get; set; }
    }
}
