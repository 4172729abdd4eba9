namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>
    /// The kinds of a column's exchange record, by the property code of its adapter.
    /// </summary>
    public enum StructType
    {
        B,
        G,
        H,
        JMXZ,
        PBG,
        DGD,
        DIBG,
        HZDI
    }
}
