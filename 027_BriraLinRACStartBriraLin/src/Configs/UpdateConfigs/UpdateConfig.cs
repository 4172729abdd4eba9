/*
 * Root of UpdateLinks.config.xml as loaded by ConfigManager. Links is created empty in the
 * constructor, so a file with no links gives an empty list rather than null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.Configs.UpdateConfigs
{
    [XmlType]
    public class UpdateConfig
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateConfig()
        {
            this.Links = new List<Link>();
        }

		public List<Link> Links
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
        }
    }
}
