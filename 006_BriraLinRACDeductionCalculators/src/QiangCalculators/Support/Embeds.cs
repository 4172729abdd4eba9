using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    public static partial class CorrectUtility
    {
        /// <summary>
        /// The components of the kind the facade type names (walls for G3JFM.Wall) that the
        /// component is embedded in: those of that kind meeting it.
        /// </summary>
        public static IList<ModelInstance> GetEmbedsByDocAdd(IDocument document, Type facade, ModelInstance component)
        {
            var kind = facade == typeof(BriraLin.RAC.Core.DB.Component.Facades.G3JFM.Wall) ? ComponentType.Qiang : ComponentType.Null;
            return CurrentModel.GetIntersectComponents(component).Where(c => c.ComponentType == kind).ToList();
        }
    }

    public partial class QiangNvkzvCalculator
    {
        /// <summary>Whether the wall is one to deduct (it has an element).</summary>
        private bool IsDeductSubject(ModelInstance wall)
        {
            return IsDeductComponent(wall);
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Facades.G3JFM
{
    /// <summary>Names the walls a component is embedded in.</summary>
    public class Wall
    {
    }
}
