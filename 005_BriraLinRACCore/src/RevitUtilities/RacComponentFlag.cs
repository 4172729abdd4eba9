namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// BimcComponentIgnoreConver is 3, the same as BimcComponent | IgnoreModelConvert.
    /// </summary>
    [System.Flags]
    public enum RacComponentFlag
    {
        NoDefine = 0,
        BimcComponent = 1,
        IgnoreModelConvert = 2,
        BimcComponentIgnoreConver = 3,
        // An element that is a member of a group.
        Group = 4,

        None = NoDefine,
        
    }
}
