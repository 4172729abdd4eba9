namespace BriraLin.RAC.Core.DB.Misc
{
    /// <summary>
    /// The side a counted face lies on: the way its normal points (the numbers are the same as the
    /// face directions of the geometry).
    /// </summary>
    public enum OUTC_Type
    {
        SIDE = 0,
        UP = 1,
        BOTTOM = 2,
    }
}
