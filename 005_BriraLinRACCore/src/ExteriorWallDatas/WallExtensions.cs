namespace BriraLin.RAC.Core.ExteriorWallDatas
{
    using System;
    using BriraLin.RvtWrapper.Core.DB;

    /// <summary>
    /// Which side of a wall bounds the room: the left face, the middle or the right face.
    /// </summary>
    public enum BoundaryType
    {
        Left,
        Middle,
        Right
    }

    public static class WallExtensions
    {
        /// <summary>
        /// Puts the wall on the curve: the curve becomes the wall's location line.
        /// </summary>
        public static void OnCreatingWall(this IWall wall, ICurve curve)
        {
            var locationCurve = wall.Location as ILocationCurve;
            if (locationCurve == null)
            {
                throw new InvalidOperationException("墙没有定位线");
            }
            locationCurve.Curve = curve;
        }

        /// <summary>
        /// Turns the wall's exterior face to the other side. The Revit wrapper (IWall) offers no
        /// flip yet, so this cannot be done and throws.
        /// </summary>
        public static void SetFlippedExterior(this IWall wall)
        {
            throw new NotSupportedException("翻转墙体外侧需要 IWall.Flip()");
        }
    }
}
