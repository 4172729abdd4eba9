namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping
{
    /// <summary>
    /// Where the material is read from: the family name, a type property or an instance property.
    /// </summary>
    public enum MaterialSourceType
    {
        FromFamilyName = 0,
        FromTypeProperty = 1,
        FromInstanceProperty = 2,
    }
}
