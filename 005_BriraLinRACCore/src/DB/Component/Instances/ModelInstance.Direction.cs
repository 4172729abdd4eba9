using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The component as it was handed in (itself).</summary>
        public ModelInstance OriginalComponent
        {
            get { return this; }
        }

        /// <summary>The direction of the instance's location line (null without one).</summary>
        public XYZ Direction
        {
            get
            {
                var curve = LocationCurve;
                if (curve == null)
                {
                    return null;
                }
                var vector = curve.GetEndPoint(1) - curve.GetEndPoint(0);
                return vector.IsZeroLength() ? null : vector.Normalize();
            }
        }
    }
}
