using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// A found component as the transfer stores hold it: its code and its component type.
    /// </summary>
    public interface IRevitElement
    {
        string CustomCode { get; }

        ComponentType CategoryId { get; }

        T GenerateStorableObject<T>() where T : ComponentStageTemplate, new();
    }
}
