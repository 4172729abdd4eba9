using System;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels
{
    /// <summary>
    /// Joins the method windows' lists: a bill (清单) object picked in one list is handed to whoever shows its
    /// quota items and features.
    /// </summary>
    public static class JointViewModel
    {
        public static event Action<object> QdChanged;

        public static void PropertyValueChanged(object qd)
        {
            var handler = QdChanged;
            if (handler != null)
                handler(qd);
        }
    }
}
