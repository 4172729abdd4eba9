/*
 * MEF-exported coordinator for the default method view that links the template panel to the method
 * item panel. Both view models must be imported before Initilize runs. Initilize subscribes the
 * item view model to template changes and hands it two DeMethodsWindow values from the container,
 * one for adding items and one for clicking them.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Views;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels 
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
	[Export]
    public class DeMethodControlViewModel : NotificationObject
    {
        #region 属性

        [Import]
        public DeTemplateControlViewModel DeTemplateControlViewModel { get; set; }

        [Import]
        public DeMethodItemControlViewModel DeMethodItemControlViewModel { get; set; }

        #endregion

        #region 内部方法

        /// <summary>
        /// 初始化缺省做法控制器
        /// </summary>
        public void Initilize()
        {
            // Removing before adding keeps a single subscription even when Initilize runs more
            // than once, so a template change is not handled twice.
            DeTemplateControlViewModel.TemplateChangedEvent -= this.DeMethodItemControlViewModel.TemplateChangedEventHandle;
            DeTemplateControlViewModel.TemplateChangedEvent += this.DeMethodItemControlViewModel.TemplateChangedEventHandle;

            DeMethodsWindow addmethoditemwindow = MefContainer.Container.GetExportedValue<DeMethodsWindow>();
            DeMethodsWindow clickmethoditemwindow = MefContainer.Container.GetExportedValue<DeMethodsWindow>();
            // Only the window used for clicks has IsShowDeZy cleared; the add window keeps the
            // value it was created with.
            clickmethoditemwindow.ViewModel.IsShowDeZy = false;

            this.DeMethodItemControlViewModel.AddMethodItemWindow = addmethoditemwindow;
            this.DeMethodItemControlViewModel.ClickMethodItemWindow = clickmethoditemwindow;
        }

        #endregion
    
    }
}
