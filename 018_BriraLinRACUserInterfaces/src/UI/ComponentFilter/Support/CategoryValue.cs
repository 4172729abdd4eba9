/*
 * Two railing categories: a plain railing and a rail support's railing.
 */
namespace BriraLin.RAC.Core.DB.Component.Instances.Railings
{
    public enum CategoryValue
    {
        Railing,
        RailingOfRailSupport
    }
}
