/*
 * Builds, wholly in code, a window for one component define: its name and remark on a header line,
 * above a read-only grid with one row per calculated quantity it is given.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent
{
    /// <summary>
    /// The properties of a component define: its name, remark and the calculated quantities of
    /// its components.
    /// </summary>
    public class DetailInfoWindow : BimWindowBase
    {
        public DetailInfoWindow(ComponentDefine define, IList<ElemStaticInfo> staticInfos)
        {
            Title = "构件属性：" + define.Name;
            Width = 420;
            Height = 360;
            // The grid keeps the list's own order, so the rows follow whatever order the caller
            // built; the columns bind to the instance name, quantity name and value of each entry.
            var grid = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, ItemsSource = staticInfos };
            grid.Columns.Add(new DataGridTextColumn { Header = "构件", Binding = new Binding("InstanceName") });
            grid.Columns.Add(new DataGridTextColumn { Header = "工程量", Binding = new Binding("PropertyName") });
            grid.Columns.Add(new DataGridTextColumn { Header = "值", Binding = new Binding("Value") });
            var panel = new DockPanel();
            var header = new TextBlock { Margin = new Thickness(6), Text = string.Format("名称：{0}    备注：{1}", define.Name, define.Remark) };
            // The header is docked to the top, so the grid, added last, fills the rest of the
            // panel.
            DockPanel.SetDock(header, Dock.Top);
            panel.Children.Add(header);
            panel.Children.Add(grid);
            Content = panel;
        }
    }
}
