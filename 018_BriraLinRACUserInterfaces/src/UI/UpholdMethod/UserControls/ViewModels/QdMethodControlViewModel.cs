/*
 * Links the three Qd method panels so that choices flow from template to method item to features.
 * Initilize subscribes the method item view model to the template view model's
 * TemplateChangedEvent. It also subscribes the feature view model to the item view model's
 * MethodItemChangedEvent. It then resolves two windows from the MEF container and hands them to
 * the item view model. All three view models arrive by MEF property import, so Initilize must run
 * after composition.
 */
using BriraLin.RAC.Core.DB.MethodOfWork;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
using BriraLin.Framework;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels
{
    /// <summary>
    /// 清单做法设置页面ViewModel
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class QdMethodControlViewModel: NotificationObject {
        /// <summary>
        /// 《清单做法》模板设置界面视图模型
        /// </summary>
        private QdTemplateControlViewModel _qdTemplateControlViewModel;
        /// <summary>
        /// 《清单做法》工序设置界面视图模型
        /// </summary>
        private QdMethodItemControlViewModel _qdMethodItemControlViewModel;
        /// <summary>
        /// 《清单做法》工序特征设置界面视图模型
        /// </summary>
        private QdFeatureControlViewModel _qdFeatureControlViewModel;

        /// <summary>
        /// 《清单做法》模板设置界面视图模型
        /// </summary>
        [Import]
        public QdTemplateControlViewModel QdTemplateControlViewModel {
            get { return _qdTemplateControlViewModel; }
            set { _qdTemplateControlViewModel = value; }
        }

        /// <summary>
        /// 《清单做法》工序设置界面视图模型
        /// </summary>
        [Import]
        public QdMethodItemControlViewModel QdMethodItemControlViewModel {
            get { return _qdMethodItemControlViewModel; }
            set { _qdMethodItemControlViewModel = value; }
        }

        /// <summary>
        /// 《清单做法》工序特征设置界面视图模型
        /// </summary>
        [Import]
        public QdFeatureControlViewModel QdFeatureControlViewModel {
            get { return _qdFeatureControlViewModel; }
            set { _qdFeatureControlViewModel = value; }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Initilize () {
            // Removing before adding keeps exactly one subscription when Initilize is called
            // repeatedly. Removal works with a fresh delegate instance because delegates compare
            // equal by target and method.
            this.QdTemplateControlViewModel.TemplateChangedEvent -= new EventHandler<Models.MethodItemEventArgs>(this.QdMethodItemControlViewModel.TemplateChangedEventHandle);
            this.QdTemplateControlViewModel.TemplateChangedEvent += new EventHandler<Models.MethodItemEventArgs>(this.QdMethodItemControlViewModel.TemplateChangedEventHandle);


            // This link is the only path shown that fills the feature panel: it loads features
            // only when the item view model raises MethodItemChangedEvent.
            this.QdMethodItemControlViewModel.MethodItemChangedEvent -= new EventHandler<Models.QdFeatureEventArgs>(this.QdFeatureControlViewModel.MethodItemChangedEventHandle);
            this.QdMethodItemControlViewModel.MethodItemChangedEvent += new EventHandler<Models.QdFeatureEventArgs>(this.QdFeatureControlViewModel.MethodItemChangedEventHandle);

            // Both windows are resolved once per Initilize call and stored on the item view model.
            this.QdMethodItemControlViewModel.AddMethodItemWindow = MefContainer.Container.GetExportedValue<MethodCommon.QdMethodsWindow>();
            this.QdMethodItemControlViewModel.ClickMethodItemWindow= MefContainer.Container.GetExportedValue<UpholdMethod.UserControls.Views.QdMethodView>();

        }
    }
}
