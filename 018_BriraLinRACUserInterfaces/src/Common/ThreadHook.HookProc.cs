namespace BriraLin.RAC.UserInterfaces.Common
{
    public partial class ThreadHook
    {
        /// <summary>
        /// Signature of the hook procedure handed to SetWindowsHookEx (WH_CALLWNDPROC-style hooks
        /// that receive a CWPSTRUCT).
        /// </summary>
        public delegate int HookProc(int nCode, int wParam, ref CWPSTRUCT lParam);
    }
}
