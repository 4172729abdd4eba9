using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;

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
        /// 计算规则 of the bill item picked.
        /// </summary>
        public string CalRule
        {
            set
            {
                this._calRule = value;
                this.RaisePropertyChanged("CalRule");
            }
            get
            {                
                    return _calRule;                               
            }
        }

        /// <summary>
        /// Shows the calculation rule of the bill item picked; a null item keeps the previous rule
        /// text.
        /// </summary>
        public void CalRuleChangedHandle(QdItemViewModel item)
        {
            if (item != null)
            {
                CalRule = item.CalRule;
            }
        }

        public CalRuleViewModel()
        {


        }
    }
}
