/*
 * Writes the material name parameter of an element using the rules shared in BaseMaterialMatch,
 * and is exported through MEF as an IMaterialMatch.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;

namespace BriraLin.RAC.RevitModelTrans.MaterialMapping
{
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;
    using BriraLin.RAC.Core.BL.ModelMapping.MaterialMapping;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RAC.Core.BL.Parameters;

    /// <summary>
    /// Shared creation means one instance per container, so the state set by InitData persists
    /// across callers and must be set again before each MappingExecute.
    /// </summary>
    [Export(typeof(IMaterialMatch)), PartCreationPolicy(CreationPolicy.Shared)]
    public class MaterialNameMatch : BaseMaterialMatch
    {
        /// <summary>
        /// Selects rules tagged "MaterialName" and targets the MaterialName parameter.
        /// </summary>
        public override MappingType MappingType => MappingType.MaterialName;
    }
}
