/*
 * A material mapping rule: its material source, a settable level and an in-use switch.
 */
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping
{
    public interface IMaterialMappingRule
    {
        MaterialSourceType SourceType { get; }

        int Level { get; set; }

        bool IsInUse { get; set; }
    }
}
