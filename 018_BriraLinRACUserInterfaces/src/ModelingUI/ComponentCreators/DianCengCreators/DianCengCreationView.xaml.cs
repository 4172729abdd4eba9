/*
 * Declares a MEF-exported creation window, new per import, that receives its view model through an
 * injected property and binds it to the CreateDianCeng element.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators
{
    /// <summary>
    /// DianCengCreationView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DianCengCreationView : BimWindowBase
    {
        [Import]
        public DianCengCreationViewModel DianCengCreationViewModel
        {
            // Reads the window's own DataContext, not the element the setter writes to; the
            // as-cast gives null for any other type or for none.
            get { return DataContext as DianCengCreationViewModel; }
            set { CreateDianCeng.DataContext = value; }
        }

        public DianCengCreationView()
        {
            InitializeComponent();
        }
    }
}
