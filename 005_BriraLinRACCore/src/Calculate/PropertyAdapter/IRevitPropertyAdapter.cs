/*
 * Turns a wrapped model element's properties into a TranslateProperty.
 */
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public interface IRevitPropertyAdapter
    {
        TranslateProperty GetComponentProp(IElement element);
    }
}
