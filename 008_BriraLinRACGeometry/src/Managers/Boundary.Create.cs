using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RAC.Geometry.Geometry.LiangGeometries;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Managers
{
    /// <summary>How a beam stands against a slab: under it (its top at the slab's bottom) or within its thickness.</summary>
    internal enum Status
    {
        Below,
        Within
    }

    /// <summary>The settings of the geometry work.</summary>
    internal static class AppSettings
    {
        /// <summary>Whether the model's solids are gathered on several threads (not unless set).</summary>
        internal static bool CrossThreading { get; set; }
    }

    internal partial class Boundary
    {
        /// <summary>
        /// The boundary of the beam against the slab: the beam's part within the slab (Within) or outside it
        /// (Below), and the outlines of that part's top and ground.
        /// </summary>
        private void Create(IBaseLiangGeometry liangGeometry, IBaseBanGeometry banGeometry, Status status)
        {
            Instance = liangGeometry.CurrentModelInstance;
            var beam = liangGeometry.GetOriginalSolid();
            var slab = banGeometry.GetOriginalSolid();
            Solid = beam == null || slab == null ? beam
                : GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(beam, slab, status == Status.Within ? BooleanOperationsType.Intersect : BooleanOperationsType.Difference);
            var document = new DB.Document();
            TopCurves = Outline(document.get_MaxZFace(Solid));
            GroundCurves = Outline(document.get_MinZFace(Solid));
        }

        private static IList<ICurve> Outline(IFace face)
        {
            return face == null ? new List<ICurve>() : FaceUtils.FaceToCurveLoopList(face).SelectMany(l => l.Cast<ICurve>()).ToList();
        }
    }

    /// <summary>A level's plane seen as a beam bound to it: the beam of the finished level the model's solids are cut at.</summary>
    internal class LevelPlaneLiangGeometry : LiangGeometry
    {
        private readonly IPlane _plane;

        internal LevelPlaneLiangGeometry(IPlane plane)
        {
            _plane = plane;
        }

        /// <summary>The level's plane.</summary>
        public override object BindedBanGeometry
        {
            get { return _plane; }
        }
    }

    internal static class LevelPlanes
    {
        /// <summary>How far the space over a plane is taken (feet): past any model's reach.</summary>
        private const double Reach = 10000.0;

        /// <summary>The beam the level's plane stands for (facing up at its elevation); the geometry manager keeps no geometry of it.</summary>
        internal static IBaseLiangGeometry GetPlaneLiangGeometry(this ILevel level, IGeometryManager geom)
        {
            return new LevelPlaneLiangGeometry(GeometryServices.CreationApplication.NewPlane(XYZ.BasisZ, new XYZ(0, 0, level.Elevation)));
        }

        /// <summary>The space on the plane's side (the way its normal faces), as a solid reaching past the model.</summary>
        internal static ISolid GetPSolid(this IPlane plane)
        {
            var box = SolidOperationUtils.CreateBox(new XYZ(-Reach, -Reach, -Reach), new XYZ(Reach, Reach, Reach));
            return SolidOperationUtils.CutByPlane(box, plane);
        }

        /// <summary>The geometry of the element with the id in the current model's document (null when none has it).</summary>
        internal static IEnumerable<IGeometryObject> GetGeometryElement(this ICreationApplication creation, IElementId id, bool computeReferences)
        {
            var document = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>().Document;
            var element = document == null ? null : document.GetAllElements().FirstOrDefault(e => e.Id.IntegerValue == id.IntegerValue);
            return element == null ? Enumerable.Empty<IGeometryObject>() : GeometryUtils.GetSolids(element).Cast<IGeometryObject>();
        }

        /// <summary>A solid of some volume.</summary>
        internal static bool IsSolidValid(this ISolidUtils utils, ISolid solid)
        {
            return solid != null && solid.Volume > 0.0;
        }
    }
}
