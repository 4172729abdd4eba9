using System.Xml.Serialization;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.Core.DB.ModelMapping
{
    /// <summary>
    /// Groups material rules, component rules and component results for one model.
    /// </summary>
    public class ModelMappingData
    {
        /// <summary>
        /// The private setters mean these members can only be replaced from inside this class.
        /// </summary>
        public MaterialMappingRules MaterialMappingRules { get; private set; }

        public ComponentMappingRule ComponentMappingRule { get; private set; }

        public ComponentMappingResult ComponentMappingResult { get; private set; }
        
    }
}
