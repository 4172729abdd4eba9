/*
 * Enumerates forms with fixed int values.
 */
namespace BriraLin.RAC.Geometry.Core.MenChuangGeometries
{
    public enum PiaoChuangType : int
    {
        /// <summary>
        /// This is zero, so an unset field defaults to Null.
        /// </summary>
        Null = 0,
        Straight = 1,
        Corner = 2
    }
}
