/*
 * Architecture (1) and Mep (2) are separate bits, so InitialSpecialtyType is 3.
 */
namespace BriraLin.GclZaojiaAPI.DB.Enum
{
    public enum SpecialtyType
    {
        Architecture = 1,
        Mep = 2,
        /// <summary>
        /// 全部专业
        /// </summary>
        InitialSpecialtyType = Architecture | Mep,
    }
}
