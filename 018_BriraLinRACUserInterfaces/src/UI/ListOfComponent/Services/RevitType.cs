/*
 * Three Revit type kinds; FamilySymbol, value 0, is the default.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Services
{
    public enum RevitType
    {
        FamilySymbol,
        ContFootingType,
        FloorType
    }
}
