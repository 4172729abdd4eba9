/*
 * Where a material is read from: the family name, a type property or an instance property; every
 * later name is an alias with one of these three values.
 */
namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping
{
    public enum MaterialSourceType
    {
        FromFamilyName = 0,
        FromTypeProperty = 1,
        FromInstanceProperty = 2,

        // Other spellings callers use for the same sources.
        Family = FromFamilyName,
        FamilyName = FromFamilyName,
        Type = FromTypeProperty,
        TypeProperty = FromTypeProperty,
        Instance = FromInstanceProperty,
        InstanceProperty = FromInstanceProperty,
    }
}
