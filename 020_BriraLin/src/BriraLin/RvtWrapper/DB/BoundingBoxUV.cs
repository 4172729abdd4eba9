using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// A bounding box in the UV (surface) coordinate system, storing points of type BriraLin.RvtWrapper.Core.DB.IUV.
    /// </summary>
    public class BoundingBoxUV : BriraLin.RvtWrapper.Core.DB.IBoundingBoxUV
    {
        /// <summary>
        /// Each wrapper owns one native box; the constructor taking a native box shares that object
        /// rather than copying it.
        /// </summary>
        private Autodesk.Revit.DB.BoundingBoxUV rvtBoundingBox;
        /// <summary>获取revit对象</summary>
        internal Autodesk.Revit.DB.BoundingBoxUV RvtBoundingBox
        {
            get
            {
                return this.rvtBoundingBox;
            }
            private set
            {
                this.rvtBoundingBox = value;
            }
        }

        #region Public Functions
        /// <summary>Creates a new instance of the BriraLin.RvtWrapper.DB.BoundingBoxUV class.</summary>
        public BoundingBoxUV()
        {
            // The native default box is used as is; Min and Max start with whatever values it
            // sets.
            this.RvtBoundingBox = new Autodesk.Revit.DB.BoundingBoxUV();
        }

        /// <summary>Creates a new instance of the BriraLin.RvtWrapper.DB.BoundingBoxUV class.</summary>
        /// <param name="minX">The minimum U coordinate value.</param>
        /// <param name="minY">The minimum V coordinate value.</param>
        /// <param name="maxX">The maximum U coordinate value.</param>
        /// <param name="maxY">The maximum V coordinate value.</param>
        /// <remarks>
        /// Min will store the U and V minimums, and Max will store the U and V maximums.
        /// </remarks>
        public BoundingBoxUV(double minX, double minY, double maxX, double maxY)
        {
            // The U and V bounds go to the native constructor in this order: minX, minY, maxX,
            // maxY, so minX is the U minimum and minY the V minimum. For example, (0, 0, 2, 3)
            // spans U 0 to 2 and V 0 to 3.
            this.RvtBoundingBox = new Autodesk.Revit.DB.BoundingBoxUV(minX, minY, maxX, maxY);
        }

        /// <summary>Creates a new instance of the BoundingBoxUV class.</summary>
        /// <param name="p_bbox">The object from which this class should be built.</param>
        public BoundingBoxUV(Autodesk.Revit.DB.BoundingBoxUV p_bbox)
        {
            // The native box is kept as passed, so later changes made through this wrapper also
            // show on the caller's object.
            this.RvtBoundingBox = p_bbox;
        }

        /// <summary>Minimum corner of the box.</summary>
        /// <value>The value of the Minimum corner.</value>
        public BriraLin.RvtWrapper.Core.DB.IUV Min
        {
            get
            {
                // The null check avoids calling ToWrapper on a missing corner and returns null to
                // the caller instead.
                if (this.RvtBoundingBox.Min == null)
                    return null;
                return this.RvtBoundingBox.Min.ToWrapper() as BriraLin.RvtWrapper.Core.DB.IUV;
            }
            set
            {
                // A null value is written through as null rather than converted.
                if (value == null)
                    this.RvtBoundingBox.Min = null;
                else
                    this.RvtBoundingBox.Min = value.ToRevitObject() as Autodesk.Revit.DB.UV;
            }
        }

        /// <summary>Maximum corner of the box.</summary>
        /// <value>The value of the Maximum corner.</value>
        public BriraLin.RvtWrapper.Core.DB.IUV Max
        {
            get
            {
                // Same null handling as Min: a missing corner is returned as null.
                if (this.RvtBoundingBox.Max == null)
                    return null;
                return this.RvtBoundingBox.Max.ToWrapper() as BriraLin.RvtWrapper.Core.DB.IUV;
            }
            set
            {
                if (value == null)
                    this.RvtBoundingBox.Max = null;
                else
                    this.RvtBoundingBox.Max = value.ToRevitObject() as Autodesk.Revit.DB.UV;
            }
        }
        #endregion
    }
}
