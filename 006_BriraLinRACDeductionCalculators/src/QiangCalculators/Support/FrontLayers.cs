using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// A layer in front of a wall and the layers it lies on (a model instance of that kind; the model
    /// makes none, so the walls take their doors as every wall does).
    /// </summary>
    public class FrontLayer : ModelInstance
    {
        public FrontLayer()
        {
            ParentIds = new List<Guid>();
        }

        public IList<Guid> ParentIds { get; private set; }
    }

    public partial class QiangWvklbvCalculator
    {
        /// <summary>The components less the doors that meet one of the other layers (a door is taken off one layer only).</summary>
        public static IList<ModelInstance> RemoveDoorToBelongOtherLayers(IList<ModelInstance> components, IList<ModelInstance> layers)
        {
            var taken = layers.SelectMany(CurrentModel.GetIntersectComponents).Where(c => c.ComponentType == ComponentType.Men).Select(c => c.Id).ToList();
            return components.Where(c => c.ComponentType != ComponentType.Men || !taken.Contains(c.Id)).ToList();
        }
    }
}
