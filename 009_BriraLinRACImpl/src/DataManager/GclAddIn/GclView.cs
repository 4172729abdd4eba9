using System;
using BriraLin.GclZaojiaAPI.Gcl;
using BriraLin.RAC.Core.Core.GclAddIn;

namespace BriraLin.RAC.Impl.DataManager.GclAddIn
{
    /// <summary>
    /// The cost program asks the take-off to show a component; the screen showing the model locates it (the
    /// callback it sets).
    /// </summary>
    internal class GclView : IView, IGclView
    {
        public Action<Guid> LocateComponent { get; set; }

        public void LocateGjInstance(Guid elemId)
        {
            if (LocateComponent != null)
            {
                LocateComponent(elemId);
            }
        }
    }
}
