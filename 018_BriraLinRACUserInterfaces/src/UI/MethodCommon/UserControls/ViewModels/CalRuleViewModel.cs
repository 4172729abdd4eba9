using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
   /// <summary>
   /// NonShared gives each importer its own instance, so rule text never leaks between views.
   /// </summary>
   [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalRuleViewModel : NotificationObject
    {
        private string _calRule;

        /// <summary>
        /// The setter raises no change notification, so a bound view will not refresh when the
        /// value changes.
        /// </summary>
        public string CalRule
        {
            set
            {
                this._calRule = value;
            }
            get
            {                
                    return _calRule;                               
            }
        }

        /// <summary>
        /// Only updates when some resource row is selected; a null item or no selection keeps the
        /// previous rule text.
        /// </summary>
        public void CalRuleChangedHandle(QdItemViewModel item)
        {
            if (item != null && (item.SelectedDeComposeVo != null
               || item.SelectedDeSheBeiVo != null || item.SelectedDeRenGongVo != null
               || item.SelectedDeCaiLiaoVo != null))
            {
                var contentStr = item.ContentStr;

                CalRule = contentStr;
            }
        }

        public CalRuleViewModel()
        {


        }
    }
}
