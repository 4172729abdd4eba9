/*
 * Four parameter item kinds; NULL, value 0, is also the enum's default value.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    public enum ParameterItemType
    {
        //这种类型适用于没有参数的属性
        NULL,
        CustomParameter,
        ElementParameter,
        FamilyParameter
    }
}
