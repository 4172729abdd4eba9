using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// A property made of sub-properties (a balcony's or waistline's several readings): they are
    /// added with a collection initializer and enumerated in the order added; a null is skipped.
    /// </summary>
    public partial class TranslateProperty : IEnumerable<TranslateProperty>
    {
        private readonly List<TranslateProperty> _items = new List<TranslateProperty>();

        public void Add(TranslateProperty item)
        {
            if (item != null)
            {
                _items.Add(item);
            }
        }

        public IEnumerator<TranslateProperty> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
