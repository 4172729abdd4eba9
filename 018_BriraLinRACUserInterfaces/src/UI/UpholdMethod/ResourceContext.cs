using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod
{
    /// <summary>
    /// The texts of the method-upkeep screens, looked up by key.
    /// </summary>
    public class ResourceContext
    {
        private static readonly ResourceContext _resources = new ResourceContext();

        private readonly IDictionary<string, string> _values = new Dictionary<string, string>
        {
            { "Value_MethodType_Dynamic", "图形做法" },
            { "Value_MethodType_Parameter", "参数做法" },
            // {0}: the file kind's description, {1}: its extension (with its dot).
            { "Value_Filter_32", "{0}(*{1})|*{1}" },
        };

        public static ResourceContext Resources
        {
            get { return _resources; }
        }

        /// <summary>
        /// The text of a key; a key without a text gives the key itself.
        /// </summary>
        public string GetValue(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : key;
        }
    }
}
