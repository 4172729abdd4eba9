/*
 * Writes the SJ material parameter via BaseMaterialMatch, exported as one shared IMaterialMatch
 * instance.
 */
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitModelTrans.MaterialMapping
{
    using BriraLin.RAC.Core.BL.ModelMapping.MaterialMapping;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;

    [Export(typeof(IMaterialMatch)), PartCreationPolicy(CreationPolicy.Shared)]
    public class SjMaterialMatch : BaseMaterialMatch
    {
        /// <summary>
        /// Selects rules tagged "SJMaterial" and targets the SJMaterial parameter.
        /// </summary>
        public override MappingType MappingType => MappingType.SJMaterial;
    }
}
