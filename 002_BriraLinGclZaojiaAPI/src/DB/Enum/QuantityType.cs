namespace BriraLin.GclZaojiaAPI.DB.Enum
{
    /// <summary>
    /// Implicit numbering from 0 means De is the default value of an unset field.
    /// </summary>
    public enum QuantityType
    {
        De,
        Qd,
        Swl,
        /// <summary>
        /// A general item, of no quantity kind (a cost row with nothing under it).
        /// </summary>
        统称,
        De定额子目 = De,
        Qd清单项目 = Qd,
        Swl措施综合 = Swl,
    }
}
