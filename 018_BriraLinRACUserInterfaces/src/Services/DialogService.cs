using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Windows;
using BriraLin.Framework;

namespace BriraLin.RAC.UserInterfaces.Services
{
    /// <summary>
    /// Opens the add-in's dialogs. They are MEF parts (each imports its view model), so they come
    /// from the add-in's container.
    /// </summary>
    public static class DialogService
    {
        private const string AboutWindowContract = "BriraLin.RAC.UserInterfaces.UI.AboutBriralin.AboutWindow";

        /// <summary>
        /// Shows the About window modally.
        /// </summary>
        public static void About()
        {
            var window = (Window)GetExportedWindow(AboutWindowContract);
            window.ShowDialog();
        }

        private static object GetExportedWindow(string contractName)
        {
            var import = new ContractBasedImportDefinition(contractName, null, null, ImportCardinality.ExactlyOne, false, false, CreationPolicy.Any);
            return MefContainer.Container.GetExports(import).Single().Value;
        }
    }
}
