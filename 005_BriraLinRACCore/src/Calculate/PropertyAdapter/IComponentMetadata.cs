/*
 * Pairs a component type with its code string.
 */
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public interface IComponentMetadata
    {
        ComponentType ComponentType { get; }

        string Code { get; }
    }
}
