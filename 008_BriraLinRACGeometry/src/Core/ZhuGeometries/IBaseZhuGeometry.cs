using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.ZhuGeometries
{
    public enum BulgeMetopeMode
    {
        /// <summary>
        /// Reports how many sides of the wall face bulge at a column-wall intersection: none, one
        /// or two.
        /// </summary>
        NoSideBulged,
        OneSideBulged,
        /// <summary>
        /// Member names are used as they stand; renaming one changes the enum's public surface.
        /// </summary>
        TwoSideBugled,

        // Other spellings the intersections use: the column eats into the wall on no side (stays
        // within both wall faces), bulges out on one side, or crosses the wall.
        ErodeMetope_Both = NoSideBulged,
        ErodeMetope_Single = OneSideBulged,
        Crossover = TwoSideBugled,
        None = NoSideBulged,
        OneSide = OneSideBulged,
        BothSides = TwoSideBugled,
    }

    /// <summary>
    /// Base for column geometries placed at a point. Each supplies its own Boolean data against
    /// slabs.
    /// </summary>
    public interface IBaseZhuGeometry : IPointComponentGeometry
    {
        /// <summary>
        /// 获取柱子自身的布尔运算数据
        /// </summary>
        /// <returns></returns>
        ZhuBanIntersectData GetZhuBanIntersectData();
    }

    /// <summary>
    /// Template choice for constructional columns; two members differ only in whether the
    /// toothed-joint hole is deducted.
    /// </summary>
    public enum GouZaoZhuTemplateMode
    {
        ParamerterTemplate,
        NoDeductMaYaChaHole,
        DeductMaYaChaHole,
        AssignTemplate1,
        AssignTemplate2,
    }

    /// <summary>
    /// Shape used when building the toothed-joint solid: full, half height, half width, or
    /// converted.
    /// </summary>
    public enum MaYaChaCreateMode
    {
        Full,
        HalfHeight,
        HalfWidth,
        Convert
    }

    /// <summary>
    /// Constructional column geometry, which exposes its intersections and a toothed-joint solid
    /// built in a chosen mode.
    /// </summary>
    public interface IGouZaoZhuGeometry : IBaseZhuGeometry
    {
        IList<IGouZaoZhuIntersection> GetIntersectionList();

        /// <summary>
        /// 获取马牙槎实体
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        ISolid GetMaYaChaSolid(MaYaChaCreateMode mode);
    }

    /// <summary>
    /// One intersection of a constructional column: the level region of the component, the
    /// intersection curve and the path it is stretched along.
    /// </summary>
    public interface IGouZaoZhuIntersection
    {
        /// <summary>
        /// 构件所在标高区域
        /// </summary>
        LevelRegion ComponentLevelRegion { get; }

        /// <summary>
        /// 交线
        /// </summary>
        ICurve IntersectCurve { get; }

        /// <summary>
        /// 拉伸路径
        /// </summary>
        ICurve StretchPath { get; }
    }

    /// <summary>
    /// Ordinary column geometry, which reports its intersections with walls.
    /// </summary>
    public interface IZhuGeometry : IBaseZhuGeometry
    {
        /// <summary>
        /// 柱墙交线结果
        /// </summary>
        /// <returns></returns>
        IList<IZhuQiangIntersection> GetZhuQiangIntersections();

        /// <summary>The geometry document the column's analyses read.</summary>
        DB.Document GeometryDocument { get; }

        /// <summary>The column's solid.</summary>
        ISolid Zhu { get; }

        /// <summary>The solids of the other columns meeting it.</summary>
        IList<ISolid> Commons { get; }

        /// <summary>The side curve of its section farthest from the section's centre.</summary>
        ICurve SideCurveWithMaxDistance { get; }

        /// <summary>The level direction from the section's centre to that side curve.</summary>
        XYZ DirectionToSideCurveWithMaxDistance { get; }

        /// <summary>The geometry of the meeting column whose solid is given (null when none).</summary>
        IZhuGeometry GetCommonZhuGeometry(ISolid zhu);
    }

    /// <summary>
    /// A column-wall intersection: the wall, its distances to the left and right sides, and the
    /// bulge mode.
    /// </summary>
    public interface IZhuQiangIntersection
    {
        /// <summary>
        /// 交点所在墙
        /// </summary>
        ModelInstance Qiang { get; }

        /// <summary>
        /// 到左侧边的距离
        /// </summary>
        double DistanceToLeftSide { get; }

        /// <summary>
        /// 到右侧边的距离
        /// </summary>
        double DistanceToRightSide { get; }

        /// <summary>
        /// Tells how many sides of the wall face bulge at this intersection.
        /// </summary>
        BulgeMetopeMode BulgeMetopeMode { get; }

        /// <summary>
        /// 获取依附墙实体
        /// </summary>
        ISolid GetYiFuQiangSolid();
    }
}
