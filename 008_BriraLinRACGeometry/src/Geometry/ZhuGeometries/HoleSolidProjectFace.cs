/*
 * Computes, once in the constructor, where a model instance's hole solids land on a given plane.
 * The constructor stores the instance and plane, then runs the analysis. The analysis unions the
 * hole solids of the instance's hole geometry and projects that union onto the plane. A null
 * instance or plane, a geometry that is not hole geometry, or a failed union leaves HoleSolid or
 * ProjectFace null.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.Framework;

namespace BriraLin.RAC.Geometry.Geometry.ZhuGeometries
{
    /// <summary>
    /// 孔洞实体与墙面的相交面
    /// </summary>
    internal class HoleSolidProjectFace
    {
        internal ModelInstance ModelInstance { get; private set; }

        internal IPlane Plane { get; private set; }

        internal ISolid HoleSolid { get; private set; }

        internal IFace ProjectFace { get; private set; }

        internal HoleSolidProjectFace(ModelInstance modelInstance, IPlane plane)
        {
            ModelInstance = modelInstance;
            Plane = plane;
            Analysis();
        }

        /// <summary>
        /// 分析
        /// </summary>
        private void Analysis()
        {
            if (ModelInstance == null || Plane == null)
            {
                return;
            }
            var geoMgr = MefContainer.Container.GetExportedValue<IGeometryManager>();
            var geometry = geoMgr.GetGeometry(ModelInstance) as IHoleBaseGeometry;
            if (geometry == null)
            {
                return;
            }
            // Several hole solids are merged first so the projection works on one solid.
            HoleSolid = SolidOperationUtils.UnionSolids(geometry.GetHoleSolids());
            if (HoleSolid == null)
            {
                return;
            }
            // The plane's own normal is used as the projection direction.
            ProjectFace = SolidOperationUtils.SolidProjectToFace(HoleSolid, Plane, Plane.Normal);
        } 
    }
}
