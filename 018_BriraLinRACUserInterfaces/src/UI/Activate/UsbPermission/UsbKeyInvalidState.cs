namespace BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission
{
    using System.Runtime.CompilerServices;

    using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Views;

    using StateMachine;

    /// <summary>
    /// Unlicensed for want of a USB key: entering it offers the key-invalid screen (retry, key
    /// settings, exit). A retry the key passes checks the key again; leaving the screen otherwise
    /// keeps the add-in unlicensed.
    /// </summary>
    internal class UsbKeyInvalidState : IStateAction
    {
        private static UsbKeyInvalidState instance;

        public static UsbKeyInvalidState GetInstance()
        {
            return instance ?? (instance = new UsbKeyInvalidState());
        }

        private UsbKeyInvalidState()
        {
        }

        public void Enter()
        {
            DispatcherHelper.BeginInvoke(ShowKeyInvalidWindow);
        }

        public void Execute()
        {
        }

        public void Exit()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowKeyInvalidWindow()
        {
            if (new ActivateDogInvalidWindow().ShowDialog() == true)
            {
                LicenseManagerState.State.ChangeState(UsbKeyState.GetInstance());
            }
        }
    }
}
