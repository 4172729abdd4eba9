/*
 * Root XML type holding the set of areas; the constructor starts it with an empty list, so callers
 * and the serializer can add areas without creating the list first.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ActivateClient.Info.BindingRules
{
    [XmlType]
    public class BriraLinRules
    {
        List<Area> bimcbAreaSet;

        public List<Area> AreaSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.bimcbAreaSet; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.bimcbAreaSet = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BriraLinRules()
        {
            this.AreaSet = new List<Area>();
        }
    }
}
