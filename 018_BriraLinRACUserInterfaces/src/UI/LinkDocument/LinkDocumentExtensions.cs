using System;
using System.Linq;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument
{
    /// <summary>
    /// What the link-document window does with the document: its transactions, new links, the files picked.
    /// </summary>
    public static class LinkDocumentExtensions
    {
        /// <summary>
        /// Runs the action in a transaction of the document under the name; a failing action rolls it back.
        /// </summary>
        public static void OnTransaction(this IDocument document, Action action, string name)
        {
            var creation = BriraLin.Framework.MefContainer.Container.GetExportedValue<ICreationApplication>();
            using (var transaction = creation.NewTransaction(document, name))
            {
                transaction.Start();
                try
                {
                    action();
                    transaction.Commit();
                }
                catch
                {
                    transaction.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// Links the model file into the document: a link type loaded from the file and an instance of it.
        /// </summary>
        public static IRevitLinkInstance LinkRevitModel(this ICreationApplication creation, IDocument document, IModelPath modelPath, IRevitLinkOptions options)
        {
            var result = creation.Create(document, modelPath, options);
            return creation.CreateRevitLinkInstance(document, result.ElementId);
        }

        /// <summary>
        /// The files of the extensions the user picks (several when asked), or null when the dialog is cancelled.
        /// </summary>
        public static string[] GetExternalFilePathList(this IExternalFileUtils utils, string[] extensions, string title, string initialDirectory, bool multiselect)
        {
            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.Multiselect = multiselect;
                dialog.Filter = string.Join("|", extensions.Select(e => "*." + e + "|*." + e));
                if (title != null) dialog.Title = title;
                if (initialDirectory != null) dialog.InitialDirectory = initialDirectory;
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.FileNames : null;
            }
        }
    }
}
