using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Geometry.JiChuGeometries
{
    public partial class ZhuangJiGeometry
    {
        private readonly ModelService modelService = new ModelService();
        private double grossVolume;

        public ZhuangJiGeometry()
        {
            _revitModelManager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            _booleanOperationsUtils = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IBooleanOperationsUtils>();
            ZhuangJiType = AssemblyGeometryType();
        }

        /// <summary>The element the pile stands for.</summary>
        protected IElement UnderlyingObject
        {
            get { return Instance; }
        }

        /// <summary>The pile's concrete volume net of its cores and the piles it meets (feet³).</summary>
        public double TuoMo { get; private set; }

        /// <summary>The pile's formwork area: its section once and its side twice (feet²).</summary>
        public double FormWorkSide { get; private set; }

        /// <summary>Where the pile meets its cores: the piles standing inside its box (an empty solid when none).</summary>
        private ISolid GetZhuangXinDeductionSolid()
        {
            return Overlap(OtherPiles().Where(Inside));
        }

        /// <summary>Where the pile meets the other piles (those not inside it; an empty solid when none).</summary>
        private ISolid GetZhuangJiDeductionSolid()
        {
            return Overlap(OtherPiles().Where(p => !Inside(p)));
        }

        private IEnumerable<ModelInstance> OtherPiles()
        {
            var model = _revitModelManager == null ? null : _revitModelManager.CurrentModel;
            var manager = model == null ? null : model.ModelComponentManager;
            var piles = manager == null ? null : manager.GetComponentInstances(ComponentType.ZhuangJi);
            return (piles ?? new List<ModelInstance>()).Where(p => p.Id != CurrentModelInstance.Id && p.Instance != null && p.Solid != null);
        }

        private bool Inside(ModelInstance pile)
        {
            var own = CurrentModelInstance.BoundingBox;
            var other = pile.BoundingBox;
            return own != null && other != null && own.XMin <= other.XMin && other.XMax <= own.XMax && own.YMin <= other.YMin && other.YMax <= own.YMax
                   && own.ZMin <= other.ZMin && other.ZMax <= own.ZMax;
        }

        private ISolid Overlap(IEnumerable<ModelInstance> piles)
        {
            var result = SolidOperationUtils.NewEmptySolid();
            if (ZhuangJiSolid == null)
            {
                return result;
            }
            foreach (var pile in piles)
            {
                var overlap = modelService.SolidIntersectionOrUnion(ZhuangJiSolid, pile.Solid, BooleanOperationsType.Intersect);
                if (overlap != null && overlap.Volume > 0.0)
                {
                    result = modelService.SolidIntersectionOrUnion(result, overlap, BooleanOperationsType.Union);
                }
            }
            return result;
        }
    }

    /// <summary>The model's geometry services the pile geometry reads its element with.</summary>
    public class ModelService
    {
        /// <summary>The options elements' geometry is read with.</summary>
        public IOptions Options
        {
            get { return GeometryServices.CreationApplication.NewOptions(); }
        }

        /// <summary>The intersection or union of two solids.</summary>
        public ISolid SolidIntersectionOrUnion(ISolid first, ISolid second, BooleanOperationsType operation)
        {
            return GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(first, second, operation);
        }

        /// <summary>The side of the element's section: its largest side face as a thin solid (null without a solid).</summary>
        public static ISolid CreateJieMianCeMianSolid(IElement element)
        {
            var solid = GeometryUtils.GetSolids(element).FirstOrDefault();
            var side = solid == null ? null : solid.Faces.OfType<IPlanarFace>().Where(f => System.Math.Abs(f.Normal.Z) < 1e-6).OrderByDescending(f => f.Area).FirstOrDefault();
            return side == null ? null : FaceUtils.FaceToSolid(new List<IFace> { side });
        }
    }

    public static class PileSolids
    {
        /// <summary>The area a solid stands for: that of its largest face (feet²; 0 for none).</summary>
        public static double CalcuteAreaRevit(this ISolid solid)
        {
            return solid == null ? 0.0 : solid.Faces.Cast<IFace>().Select(f => f.Area).DefaultIfEmpty(0.0).Max();
        }

        /// <summary>The solid's volume (feet³; 0 for none).</summary>
        public static double CalculateVolumeRevit(this ISolid solid)
        {
            return solid == null ? 0.0 : solid.Volume;
        }

        /// <summary>The box from min to max as a solid, the direction (up 1, down -1) it is laid in aside.</summary>
        public static ISolid CreateExtrusion(this ISolid solid, XYZ min, XYZ max, int direction)
        {
            return SolidOperationUtils.CreateBox(min, max);
        }

        /// <summary>The loop of the array at the index.</summary>
        public static IEdgeArray get_Item(this IEdgeArrayArray loops, int index)
        {
            return loops.GetItem(index);
        }
    }
}
