using BriraLin.Framework;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// The one object of a service the add-in's container holds (the add-in's start composes it; MEF parts shared).
    /// </summary>
    public static class Singleton<T>
    {
        public static T Instance
        {
            get { return MefContainer.Container.GetExportedValue<T>(); }
        }
    }
}
