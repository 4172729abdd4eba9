using BriraLin.Framework;
using BriraLin.RAC.Framework.Events;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Sends the view models' messages through the add-in's event aggregator (MessageEvent of
    /// Message), where any view model may subscribe.
    /// </summary>
    public class MessageManager
    {
        private static readonly MessageManager instance = new MessageManager();

        public static MessageManager Instance
        {
            get { return instance; }
        }

        public void Send(Message message)
        {
            MefContainer.Container.GetExportedValue<IEventAggregator>().GetEvent<MessageEvent<Message>>().Publish(message);
        }
    }
}
