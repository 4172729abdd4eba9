using Omu.ValueInjecter;
using System.Xml.Serialization;
using Omu.ValueInjecter.Utils;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using PvLogiciels.dotNetProtector.Runtime;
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
