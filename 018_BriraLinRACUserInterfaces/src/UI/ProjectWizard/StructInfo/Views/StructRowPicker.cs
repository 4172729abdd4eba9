/*
 * Shows one of three modal pickers. Each is taken from the container, owned by the main window
 * when the application has one, and filled from the current ';'-separated names. Only a confirmed
 * dialog changes the result.
 */
using System.Linq;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views
{
    /// <summary>
    /// Opens the structure info dialogs that choose a row's storeys (FloorSelectWindow), component
    /// classes (ComponentSelectView) and construct types (ComponentFeatureWindow). Each takes and
    /// gives the names separated by ';'; a cancelled dialog gives back what it was given.
    /// </summary>
    public static class StructRowPicker
    {
        public static string PickLayers(string current)
        {
            var window = MefContainer.Container.GetExportedValue<FloorSelectWindow>();
            window.Owner = Application.Current != null ? Application.Current.MainWindow : null;
            window.ViewModel.Init(current);
            // ShowDialog returns false or null on cancel or close, so anything but true keeps
            // current.
            return window.ShowDialog() == true ? window.ViewModel.SelectedNames : current;
        }

        public static string PickComponents(string current)
        {
            var window = MefContainer.Container.GetExportedValue<ComponentSelectView>();
            window.Owner = Application.Current != null ? Application.Current.MainWindow : null;
            window.ViewModel.Initialize(current);
            return window.ShowDialog() == true ? window.ViewModel.SelectComponentViewModel.SelectedComponents : current;
        }

        public static string PickConstructTypes(string components, string current)
        {
            var window = MefContainer.Container.GetExportedValue<ComponentFeatureWindow>();
            window.Owner = Application.Current != null ? Application.Current.MainWindow : null;
            // ConstructName is set before InitConstructTypeDatas is called, and the ticks are set
            // after it, so they apply to the list that call builds.
            window.ViewModel.ConstructName = components;
            window.ViewModel.InitConstructTypeDatas();
            // Null is read as empty text. Example: "A;B" ticks the rows named A and B.
            var selected = (current ?? string.Empty).Split(';');
            foreach (var data in window.ViewModel.ConstructTypeDatas)
                data.IsSelect = selected.Contains(data.Name);
            if (window.ShowDialog() != true)
                return current;
            // Ticked names are joined in list order; with none ticked the result is an empty
            // string.
            return string.Join(";", window.ViewModel.ConstructTypeDatas.Where(d => d.IsSelect).Select(d => d.Name));
        }
    }
}
