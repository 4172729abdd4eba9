/*
 * Two filter targets; Element, value 0, is what an unset option holds.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum
{
    public enum FilterOption
    {
        Element,
        ElementType
    }
}
