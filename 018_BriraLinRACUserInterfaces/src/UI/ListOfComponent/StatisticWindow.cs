/*
 * Shows a component define's statistic as a control: a title line above a read-only grid of
 * calculated quantities, both built once in the constructor. Show can be called again to switch to
 * another define without rebuilding the controls. It keeps the define and the list it displays so
 * that callers can read them back.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent
{
    /// <summary>
    /// The statistic of a component define the component list shows: the define's name and the
    /// calculated quantities of its components.
    /// </summary>
    public class StatisticWindow : UserControl
    {
        private readonly TextBlock title = new TextBlock { Margin = new System.Windows.Thickness(4) };
        private readonly DataGrid grid = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true };

        public StatisticWindow(ComponentDefine define, IList<ElemStaticInfo> staticInfos)
        {
            grid.Columns.Add(new DataGridTextColumn { Header = "构件", Binding = new System.Windows.Data.Binding("InstanceName") });
            grid.Columns.Add(new DataGridTextColumn { Header = "工程量", Binding = new System.Windows.Data.Binding("PropertyName") });
            grid.Columns.Add(new DataGridTextColumn { Header = "值", Binding = new System.Windows.Data.Binding("Value") });
            var panel = new DockPanel();
            DockPanel.SetDock(title, Dock.Top);
            panel.Children.Add(title);
            panel.Children.Add(grid);
            Content = panel;
            // The constructor goes through Show, so the first content is set the same way as every
            // later change.
            Show(define, staticInfos);
        }

        public ComponentDefine Define { get; private set; }

        public IList<ElemStaticInfo> StaticInfos { get; private set; }

        /// <summary>
        /// Shows this define and these quantities.
        /// </summary>
        public void Show(ComponentDefine define, IList<ElemStaticInfo> staticInfos)
        {
            Define = define;
            StaticInfos = staticInfos;
            // A null define gets the not-selected title, while the grid still takes whatever list
            // is passed, including null.
            title.Text = define == null ? "未选择构件" : define.Name;
            grid.ItemsSource = staticInfos;
        }
    }
}
