using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.MenChuangGeometries
{
    /// <summary>
    /// A bay window combines window and hole geometry and adds its surrounding slab solids.
    /// </summary>
    public interface IPiaoChuangGeometry : IMenChuangGeometry, IHoleBaseGeometry
    {
        /// <summary>
        /// Null means no bay window type applies; callers should check before using the part
        /// solids.
        /// </summary>
        PiaoChuangType GetPiaoChuangType();

        /// <summary>
        /// Part one and part two hole solids.
        /// </summary>
        ISolid GetPartOneHoleSolid();
        ISolid GetPartTwoHoleSolid();
        IFace GetHoleSection2();
        ISolid GetTopBanSolid();
        ISolid GetBottomBanSolid();
        ISolid GetLeftBanSolid();
        ISolid GetRightBanSolid();
        ISolid GetFrameAndGlassUnionSolid();

        /// <summary>
        /// The bay window's size (internal units): along its wall, through it and up.
        /// </summary>
        double GetLength();
        double GetThickness();
        double GetHeight();

        /// <summary>
        /// The bay window's form: "I" in one wall, "L" round a corner, null without a hole.
        /// </summary>
        string MyFConfig { get; }

        /// <summary>
        /// Whether the bay window has a sill board (its IsHasBabine parameter set).
        /// </summary>
        bool GetIsHasBabine();

        /// <summary>
        /// Whether the bay window's board has a notch at its start (IsHasPin0), at its end (IsHasPin1), a groove
        /// (IsHasOpenGroove): its parameters of those names set.
        /// </summary>
        bool GetIsHasPin0();
        bool GetIsHasPin1();
        bool GetIsHasOpenGroove();
    }
}
