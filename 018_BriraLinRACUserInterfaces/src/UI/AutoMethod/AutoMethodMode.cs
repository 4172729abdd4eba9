/*
 * Three cover modes for automatic method assignment; declared order gives them the values 0, 1 and
 * 2.
 */
namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    public enum AutoMethodMode 
    {
        CoverAllMethod,
        CoverAutoMethod,
        CoverNothing
    }
}
