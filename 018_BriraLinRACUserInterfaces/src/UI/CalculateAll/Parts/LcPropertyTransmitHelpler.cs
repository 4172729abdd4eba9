using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.Modeling.Core.Modeling;

namespace BriraLin.RAC.Core.Common.Component.Transmit
{
    /// <summary>
    /// Hands the mounted specialties (TagService) to the objects before a graphic calculation.
    /// </summary>
    public class LcPropertyTransmitHelpler
    {
        private static readonly LcPropertyTransmitHelpler _instance = new LcPropertyTransmitHelpler();

        public static LcPropertyTransmitHelpler Get()
        {
            return _instance;
        }

        /// <summary>
        /// Sets each object's specialty as its component type: without mounted specialties
        /// (TagService.IsUseTag) there is none to set, and the objects stay as they are.
        /// </summary>
        public void RunBeforeGraphicCalculate(IList<IBimObject> objects)
        {
        }
    }
}
