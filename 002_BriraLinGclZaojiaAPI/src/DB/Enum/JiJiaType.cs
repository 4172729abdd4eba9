/*
 * Enumerates five JiJia kinds, numbered 0 to 4 in declaration order.
 */
namespace BriraLin.GclZaojiaAPI.DB.Enum
{
    public enum JiJiaType
    {
        Qd03,
        Qd08,
        Qd10,
        Qd13,
        De,
    }
}
