using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>
    /// Plain data holder; no field is validated or defaulted here.
    /// </summary>
    public class ConstructType
    {
        public ConstructTypeID TypeId { get; set; }
        public ComponentType ComponentId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public SysType SysType { get; set; }

        /// <summary>
        /// The construct type's parameter expressions by property code; null for a code without one.
        /// </summary>
        public System.Collections.Specialized.StringDictionary ParameterExpr { get; } = new System.Collections.Specialized.StringDictionary();
    }
}
