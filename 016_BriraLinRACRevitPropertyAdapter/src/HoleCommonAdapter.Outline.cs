using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    public abstract partial class HoleCommonAdapter
    {
        private const double MillimetresPerFootOutline = 304.8;

        /// <summary>The trace level: at 2 the opening adapters write their formula trace to the log.</summary>
        protected int Level { get; set; }

        /// <summary>压型钢板质量: the number the element's 压型钢板质量 parameter holds; 0 without one. The level is not read.</summary>
        protected double GetDGDNumber(IElement f, int level)
        {
            IParameter parameter = f == null ? null : f.get_Parameter("压型钢板质量");
            return parameter != null && parameter.HasValue && parameter.StorageType == StorageType.Double ? parameter.AsDouble() : 0;
        }

        /// <summary>
        /// 截面形状 (JMXZ): the shape of the element's section (its smallest upright face) as a
        /// ShapeType number; null when the element has no such face.
        /// </summary>
        protected TranslateProperty JMXZ(IElement f)
        {
            IPlanarFace end = Solids(f).SelectMany(s => s.Faces).OfType<IPlanarFace>()
                .Where(face => System.Math.Abs(face.Normal.Z) < 1e-6).OrderBy(face => face.Area).FirstOrDefault();
            return end == null ? null : new TranslateProperty(PName.JMXZ) { Value = (double)WallTopProfileInfoExtensions.ShapeOf(end) };
        }

        /// <summary>
        /// 细部尽端 (XBJD): the length of the outline of the element's underside (its down-facing
        /// faces), in millimetres; null when it has none.
        /// </summary>
        protected TranslateProperty GetDownImageBorderProp(IElement f)
        {
            var bottoms = ComputeInfo(f).BottomFaces;
            if (bottoms.Count == 0)
            {
                return null;
            }
            double length = bottoms.SelectMany(face => face.GetEdgesAsCurveLoops()).SelectMany(loop => loop).Sum(c => c.Length);
            return new TranslateProperty("XBJD") { Value = length * MillimetresPerFootOutline };
        }
    }
}
