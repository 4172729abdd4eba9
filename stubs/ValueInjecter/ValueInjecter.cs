// Stand-in for Omu.ValueInjecter (no vendor source recalled; written from the callers in the
// parts): InjectFrom copies the values of the same-named, same-typed properties.
using System.ComponentModel;

namespace Omu.ValueInjecter
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Copies, from each source in turn, every readable property whose name and type match a
        /// writable property of the target; returns the target.
        /// </summary>
        public static object InjectFrom(this object target, params object[] sources)
        {
            var targetProperties = TypeDescriptor.GetProperties(target);
            foreach (var source in sources)
            {
                if (source == null) continue;
                foreach (PropertyDescriptor sourceProperty in TypeDescriptor.GetProperties(source))
                {
                    var targetProperty = targetProperties.Find(sourceProperty.Name, false);
                    if (targetProperty == null || targetProperty.IsReadOnly || targetProperty.PropertyType != sourceProperty.PropertyType) continue;
                    targetProperty.SetValue(target, sourceProperty.GetValue(source));
                }
            }
            return target;
        }
    }
}
