using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.TuFangs
{
    /// <summary>
    /// The type of an excavation (打基坑): the project's DaJiKeng component type.
    /// </summary>
    public class DiJiKengType
    {
        public static implicit operator ComponentType(DiJiKengType type)
        {
            return ComponentType.DaJiKeng;
        }
    }
}
