/*
 * Three states a component can be in: unchanged, modified or added.
 */
namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public enum ComponentStatus
    {
        Normal,
        Modified,
        Added,
    }
}
