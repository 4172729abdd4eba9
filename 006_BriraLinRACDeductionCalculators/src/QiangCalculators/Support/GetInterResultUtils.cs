using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>What two components share: how deep they overlap and the faces of the shared part.</summary>
    public static class GetInterResultUtils
    {
        private const double MmPerFoot = 304.8;

        /// <summary>
        /// How deep the component overlaps the first of the others it shares a part with: the least
        /// extent of the shared part's box (mm; 0 when they share none).
        /// </summary>
        public static double GetInterResultIntersectDistanceDBCache(IList<object> components, ComponentKey other)
        {
            foreach (var key in components.OfType<ComponentKey>())
            {
                var shared = Shared(key, other);
                var box = shared == null ? null : shared.GetBoundingBox();
                if (box != null)
                {
                    var size = box.Max - box.Min;
                    return Math.Min(size.X, Math.Min(size.Y, size.Z)) * MmPerFoot;
                }
            }
            return 0.0;
        }

        /// <summary>The faces of the part the two share (none when they share none).</summary>
        public static IList<IFace> IntersectFace(ComponentKey first, ComponentKey second)
        {
            var shared = Shared(first, second);
            return shared == null || shared.Faces == null ? new List<IFace>() : shared.Faces.Cast<IFace>().ToList();
        }

        public static bool IsEmpty(this IList<IFace> faces)
        {
            return faces == null || faces.Count == 0;
        }

        private static ISolid Shared(ComponentKey first, ComponentKey second)
        {
            var solid = first.Instance.Model.ElementUtilsCreateSolidSolid(first.Instance, second.Instance, BooleanOperationsType.Intersect);
            return solid == null || solid.Volume <= 0.0 ? null : solid;
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;

    public partial class BaseDeductionCalculator
    {
        /// <summary>The components of the type in the project open, on the storey given (any storey when none is).</summary>
        protected List<ModelInstance> QueryComponents(Guid projectId, ComponentType type, string belongItem)
        {
            var model = CurrentModel.Model;
            if (model == null || model.Id != projectId)
            {
                return new List<ModelInstance>();
            }
            return CurrentModel.Instances.Where(c => c.ComponentType == type && (belongItem == null || c.LevelID == belongItem)).ToList();
        }
    }
}
