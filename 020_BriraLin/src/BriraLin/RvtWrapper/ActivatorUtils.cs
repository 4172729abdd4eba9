using System;
using System.Linq;
using System.Reflection;

namespace BriraLin.RvtWrapper
{
    /// <summary>
    /// Makes a wrapper of the given type around a host object: through a constructor that takes
    /// the host object, else through the parameterless constructor and the wrapper's holder
    /// (SetRvtObject, or the property or field typed for the host object).
    /// </summary>
    internal static class ActivatorUtils
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static object GetInstance(Type type, object rvtObject)
        {
            var ctor = type.GetConstructors(Members)
                .Where(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsInstanceOfType(rvtObject))
                .OrderByDescending(c => Depth(c.GetParameters()[0].ParameterType))
                .FirstOrDefault();
            if (ctor != null)
            {
                return ctor.Invoke(new[] { rvtObject });
            }

            var instance = Activator.CreateInstance(type, true);
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                var set = t.GetMethods(Members).FirstOrDefault(m => m.Name == "SetRvtObject" && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(rvtObject));
                if (set != null)
                {
                    set.Invoke(instance, new[] { rvtObject });
                    return instance;
                }
                var property = t.GetProperties(Members).FirstOrDefault(p => p.GetSetMethod(true) != null && BimTypesAndRevitTypesMatcher.IsRevitType(p.PropertyType) && p.PropertyType.IsInstanceOfType(rvtObject));
                if (property != null)
                {
                    property.SetValue(instance, rvtObject, null);
                    return instance;
                }
                var field = t.GetFields(Members).FirstOrDefault(f => BimTypesAndRevitTypesMatcher.IsRevitType(f.FieldType) && f.FieldType.IsInstanceOfType(rvtObject));
                if (field != null)
                {
                    field.SetValue(instance, rvtObject);
                    return instance;
                }
            }
            throw new MissingMemberException(type.FullName, "holder of " + rvtObject.GetType().FullName);
        }

        private static int Depth(Type t)
        {
            var depth = 0;
            for (; t != null; t = t.BaseType) depth++;
            return depth;
        }
    }
}
