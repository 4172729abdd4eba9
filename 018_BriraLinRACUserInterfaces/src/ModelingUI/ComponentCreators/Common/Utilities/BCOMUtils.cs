namespace Common.BCOMUtils
{
    /// <summary>
    /// The majors (专业) a project's data belongs to; this product's projects are architecture.
    /// </summary>
    public enum CoreBimCode
    {
        CBN_Architecture,
    }

    /// <summary>
    /// The kinds of data a query asks for.
    /// </summary>
    public enum EnumDataCategory
    {
        Component,
        PipeLine,
    }
}
