/*
 * Code-behind for a component-creator window based on BimWindowBase, exported to MEF with the
 * NonShared creation policy. Under that policy every import or container request receives its own
 * instance rather than a shared one. The constructor calls InitializeComponent to build the
 * elements declared in the XAML.
 */
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViews
{
    using System.ComponentModel.Composition;

    using BriraLin.RAC.UserInterfaces.Common;
    using System.Windows.Controls;
    using Microsoft.Practices.Prism.Regions;

    using C1.WPF.FlexGrid;




    using BriraLin.RAC.Core.RevitUtilities;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Defines;
    using BriraLin.RAC.Core;
    using Microsoft.Practices.Prism.Events;
    using BriraLin.RAC.Core.DB;


    /// <summary>
    /// FaceCompomentCreatorView.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [Export]
    public partial class FaceCompomentCreatorView : BimWindowBase
    {
        public FaceCompomentCreatorView()
        {
            InitializeComponent();
        }
    }
}
