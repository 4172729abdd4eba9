using System.Collections.Generic;

namespace BriraLin.RAC.Core.Common.Structures
{
    /// <summary>
    /// A text with its id and its supplementary attributes.
    /// </summary>
    public class StringWithId
    {
        public StringWithId()
        {
            SupAttr = new List<string>();
        }

        public string Id { get; set; }

        public string Value { get; set; }

        public IList<string> SupAttr { get; private set; }
    }
}
