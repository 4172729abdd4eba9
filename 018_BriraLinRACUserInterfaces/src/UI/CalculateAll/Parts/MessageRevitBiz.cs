using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Message.Client;

namespace BriraLin.RAC.Core.Message
{
    /// <summary>
    /// Hands the dialogs' model jobs to the model manager.
    /// </summary>
    public class MessageRevitBiz
    {
        public const string ModelSync = "modelsync";

        private static readonly MessageRevitBiz _instance = new MessageRevitBiz();

        public static MessageRevitBiz Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// "modelsync": the model manager makes sure the active document has its project model.
        /// </summary>
        public void SendRevitManageModelMessage(RevitManageModelMessage message)
        {
            if (message == null || message.Name != ModelSync || MefContainer.Container == null)
            {
                return;
            }
            var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            if (manager != null && manager.Document != null)
            {
                manager.CheckRevitModelOrCreate(manager.Document);
            }
        }
    }
}
