/*
 * XML-serializable list of path strings. Paths starts as an empty list, so a deserialized file
 * with no entries gives an empty list rather than null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.Extension
{
    [XmlType]
    public class BriraLinSamples
    {
        public List<string> Paths
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BriraLinSamples()
        {
            this.Paths = new List<string>();
        }
    }
}
