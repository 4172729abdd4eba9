/*
 * Builds a new TTo for each TFrom item by reflection, copying each readable TFrom property into a
 * TTo property of the same name; properties with no match keep whatever the TTo constructor gave
 * them. The result is a fresh ObservableCollection in the items' order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BriraLin.RAC.Core.DB.Factory
{
    /// <summary>
    /// Makes a TTo of each TFrom, copying the values of the properties both have by name.
    /// </summary>
    public static class InterfaceConverter<TFrom, TTo> where TTo : new()
    {
        public static ObservableCollection<TTo> Convert(IEnumerable<TFrom> items)
        {
            var result = new ObservableCollection<TTo>();
            foreach (var item in items)
            {
                var to = new TTo();
                foreach (var from in typeof(TFrom).GetProperties().Where(p => p.CanRead))
                {
                    var target = typeof(TTo).GetProperty(from.Name);
                    // A name match is not enough: the target must be writable and its type must
                    // accept the source's, or the property is skipped so that SetValue does not
                    // throw.
                    if (target != null && target.CanWrite && target.PropertyType.IsAssignableFrom(from.PropertyType))
                        target.SetValue(to, from.GetValue(item));
                }
                result.Add(to);
            }
            return result;
        }
    }
}
