/*
 * Kinds of field taken from a family name, numbered from zero in declaration order.
 */
using System.Xml.Serialization;

namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName
{
    public enum FamilyNameType
    {
        ComponentName,
        LayerName,
        Material,
        SjMaterial,
        SjGrade,
        Size,
        Position,
        Other,
        SpiltChar,
    }
}
