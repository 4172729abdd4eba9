/*
 * Runs the activation heartbeat as a state-machine action. Execute loops forever, sending a first
 * health report and then normal ones, and retries each send up to three times. A failed send, an
 * upgrade reply or either offline reply moves the license state to unactivated and ends the loop.
 * A disconnected reply shows the online management window through the main-thread dispatcher and
 * keeps beating. Between beats the thread sleeps for the configured heartbeat minutes, so Execute
 * blocks the thread that calls it.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.StateMachineImp
{
    using System;

    using BriraLin.Framework;
    using BriraLin.RAC.ExtensionService.Core.Data;

    using ActivateClients;

    using StateMachine;

    public class ActivateOnHealthState : IStateAction
    {
        /// <summary>
        /// Lazily created shared instance; Enter and Exit do nothing, so all the work happens in
        /// Execute.
        /// </summary>
        private static ActivateOnHealthState instance;

        /// <summary>
        /// The two offline dialog callbacks are built on first need and reused on later beats.
        /// </summary>
        private static Action offLineExpiredTipAction;

        private static Action offLineTipAction;

        public static ActivateOnHealthState Instance
        {
            get
            {
                return instance ?? (instance = new ActivateOnHealthState());
            }
        }

        public void Enter() { }

        public void Execute()
        {
            // Counts completed beats: only beat 0 uses ClientHealthFirst, and every later beat
            // uses ClientHealthNormal.
            int index = 0;
            do
            {
                ClientHealthBackInfo clientHealthBackInfo = null;
                var isSuccess = false;
                int count = 0;
                Func<ClientHealthInfo, ClientHealthBackInfo> func = index == 0
                                   ? new Func<ClientHealthInfo, ClientHealthBackInfo>(ActivateServiceClient.GetInstance().ClientHealthFirst)
                                   : ActivateServiceClient.GetInstance().ClientHealthNormal;

                // Allows up to three attempts. Each failure increments count and the third one
                // breaks out, so fail, fail, fail leaves isSuccess false and the reply null.
                do
                {
                    isSuccess = SocketOperate(func, out clientHealthBackInfo);
                    if (isSuccess == false)
                    {
                        count++;
                        if (count == 3)
                        {
                            break;
                        }
                    }
                }
                while (isSuccess == false);

                // Three failures leave no reply to inspect, so the state drops to unactivated and
                // the outer loop ends.
                if (isSuccess == false)
                {
                    LicenseManagerState.State.ChangeToUnactivateState();
                    break;
                }

                index++;
                // Values not listed in this switch fall through to the sleep, the same as Normal.
                switch (clientHealthBackInfo.ClientHealthType)
                {
                    // An upgrade reply ends heartbeating without showing any window.
                    case ClientHealthType.UpgradeUtilTime:
                        LicenseManagerState.State.ChangeToUnactivateState();
                        return;

                    case ClientHealthType.OfflineUtilTime:
                        if (offLineTipAction == null)
                        {
                            offLineTipAction = () =>
                            {
                                var offLineWindow = new Views.OfflineWindow();
                                offLineWindow.ShowDialog();
                            };
                        }

                        DispatcherHelper.MainThreadDispatcher(offLineTipAction);
                        LicenseManagerState.State.ChangeToUnactivateState();
                        return;

                    case ClientHealthType.OfflineExpired:
                        if (offLineExpiredTipAction == null)
                        {
                            offLineExpiredTipAction = () =>
                            {
                                var offLineWindow = new Views.OfflineWindow();
                                offLineWindow.ShowDialog();
                            };
                        }

                        DispatcherHelper.MainThreadDispatcher(offLineExpiredTipAction);
                        LicenseManagerState.State.ChangeToUnactivateState();
                        return;

                    case ClientHealthType.Disconnected:
                        // The lambda captures this beat's reply, so the window lists the online
                        // infos from that response.
                        DispatcherHelper.MainThreadDispatcher(() =>
                        {
                            var onlineManageWindow = new Views.OnlineManageWindow();
                            onlineManageWindow.ViewModel.OnlineInfos = clientHealthBackInfo.ClientOnlineInfos;
                            onlineManageWindow.ShowDialog();
                        });
                        break;

                    case ClientHealthType.Normal:
                        break;
                }

                var heartBeatTime = LicenseManagerState.State.RacStatus().HeartBeatTime;
                // HeartBeatTime is taken as minutes: a value of 5 sleeps 5 * 60 * 1000 = 300000
                // ms. It is read again on each beat, so a changed status takes effect at the next
                // wait.
                System.Threading.Thread.Sleep(heartBeatTime * 60 * 1000);
            }
            while (true);
        }

        /// <summary>
        /// Makes one health call with the current register info. Any exception is logged and
        /// returned as false with a null reply; it is never rethrown.
        /// </summary>
        private bool SocketOperate(
            Func<ClientHealthInfo, ClientHealthBackInfo> socketFunction,
            out ClientHealthBackInfo clientHealthBackInfo)
        {
            var isSuccess = false;
            clientHealthBackInfo = null;
            try
            {
                clientHealthBackInfo = socketFunction(LicenseManagerState.State.RacRegisterInfo());
                isSuccess = true;
            }
            catch (Exception ex)
            {
                FrameworkSetting.Logger.Error("发送心跳响应失败, 客户端将进入后台守护状态.", ex);
                isSuccess = false;
            }

            return isSuccess;
        }

        public void Exit() { }
    }
}
