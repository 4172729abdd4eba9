using System;
using BriraLin.RvtWrapper;

/// <summary>
/// The wrapper mapping under its other name: WrapperMapping is a TypeMatcher, read by
/// BimTypesAndRevitTypesMatcher, and Wrap asks that matcher for a host object's wrapper.
/// </summary>
internal static class Mappings
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal class WrapperMappingAttribute : TypeMatcherAttribute
    {
        internal WrapperMappingAttribute(Type rvtType, Type bimInterfaceType, Type bimInstanceType)
            : base(rvtType, bimInterfaceType, bimInstanceType)
        {
        }
    }

    internal static object Wrap(object rvtObject)
    {
        return BimTypesAndRevitTypesMatcher.NewObject(rvtObject);
    }
}
