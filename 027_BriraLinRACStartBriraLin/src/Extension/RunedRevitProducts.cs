/*
 * XML-serializable list of Revit product strings that starts empty and offers a substring search
 * over its entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.Extension
{
    [XmlType]
    public class RunedRevitProducts
    {
        public List<string> RevitProducts
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SearchInProducts(string product)
        {
            // Matching is by substring, so searching "2020" finds "Revit 2020". Null or empty
            // entries are skipped, and a null product makes Contains throw.
            return RevitProducts.FirstOrDefault(pro => !string.IsNullOrEmpty(pro) && pro.Contains(product)) != null;
        }
        
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RunedRevitProducts()
        {
            RevitProducts = new List<string>();
        }
    }
}
