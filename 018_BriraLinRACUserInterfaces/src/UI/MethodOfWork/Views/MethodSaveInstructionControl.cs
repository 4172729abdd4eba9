/*
 * Code-behind for a plain user control that only loads its XAML; unlike the windows here it
 * carries no MEF Export, so MEF does not compose it through an export.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using C1.WPF.FlexGrid;
using System.Windows.Threading;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Views
{
    /// <summary>
    /// MethodSaveInstructionControl.xaml 的交互逻辑
    /// </summary>
    public partial class MethodSaveInstructionControl : UserControl
    {
        public MethodSaveInstructionControl()
        {
            InitializeComponent();
        }
    }
}
