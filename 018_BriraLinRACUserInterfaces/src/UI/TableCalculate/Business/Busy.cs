using BriraLin.RAC.Framework.Events;
using BriraLin.RAC.UserInterfaces.Addins.Data;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.Business
{
    /// <summary>
    /// The add-in's waiting popup, opened and closed as the commands do it (MessageEvent of
    /// WaitingPopup on the add-in's event aggregator); nothing happens before the add-in started.
    /// </summary>
    public static class Busy
    {
        public static void StartWaiting()
        {
            Publish(WaitingPopup.WaitingState.Open);
        }

        public static void StopWaiting()
        {
            Publish(WaitingPopup.WaitingState.Close);
        }

        private static void Publish(WaitingPopup.WaitingState state)
        {
            var startup = AddInStartup.GetInstance();
            if (startup == null || startup.IoCContainer == null) return;
            startup.IoCContainer.GetInstance<IEventAggregator>().GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(state));
        }
    }
}
