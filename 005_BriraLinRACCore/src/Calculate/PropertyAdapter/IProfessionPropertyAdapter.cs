/*
 * Reads a component's profession properties from its component definition.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public interface IProfessionPropertyAdapter
    {
        ProfessionProperty GetComponentProp(ComponentDefine define);
    }
}
