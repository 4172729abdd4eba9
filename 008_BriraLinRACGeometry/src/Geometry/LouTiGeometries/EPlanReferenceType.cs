namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// Which faces of a stair solid are meant: those facing up, those facing down, or the upright (cut) ones.
    /// </summary>
    public enum EPlanReferenceType
    {
        Top,
        Bottom,
        Cut
    }
}
