using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// Turns found elements into staged components. This product has no component stages, so
    /// there is nothing to turn them into.
    /// </summary>
    public class ComponentStageHandler
    {
        public void TransformElements(IList<IRevitElement> elements)
        {
        }
    }
}
