/*
 * Converts a binding to Visible when LayerEditService's IsVisibility is set. Otherwise it returns
 * Collapsed and, if the bound value is a ComboBox, hooks its SelectionChanged: picking a
 * LayerItemViewModel that has a Level while SelectedItemName is blank disables the box and records
 * the level's name, and picking anything else enables the box again.
 */
using System;
using System.Windows;
using System.Windows.Data;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Services;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels
{
    /// <summary>
    /// 转换
    /// </summary>
    public class VisibilityConvert : IValueConverter
    {
        #region 表格墙变厚度列控件的可视状态
        /// <summary>
        /// View界面对可视的控制
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (LayerEditService.GetInstance().IsVisibility)
            {
                return Visibility.Visible;
            }
            else
            {
                if (value is ComboBox)
                {
                    ComboBox combobox = value as ComboBox;
                    SelectionChangedEventHandler handler = (obj, e) =>
                    {
                        ComboBox selection = obj as ComboBox;
                        if (selection.SelectedItem is LayerItemViewModel)
                        {
                            LayerItemViewModel layer = selection.SelectedItem as LayerItemViewModel;
                            if (layer.Level != null && string.IsNullOrWhiteSpace(LayerEditService.GetInstance().SelectedItemName))
                            {
                                selection.IsEnabled = false;
                                LayerEditService.GetInstance().SelectedItemName = layer.Level.Name;
                            }
                        }
                        else
                        {
                            selection.IsEnabled = true;
                        }
                    };
                    // A new handler is attached on each Convert call for the same ComboBox, so
                    // selection changes run every handler added so far.
                    combobox.SelectionChanged += handler;
                }
                return Visibility.Collapsed;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns null, so edits in the view do not flow back to the source.
            return null;
        }
        #endregion

    }
}
