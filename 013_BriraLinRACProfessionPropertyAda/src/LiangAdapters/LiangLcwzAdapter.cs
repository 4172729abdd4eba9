/*
 * Serves profession properties for structure components under the "LCWZ" key; all behaviour,
 * GetComponentProp included, comes from BasePropAdapter.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// With NonShared creation each import receives its own instance, so no adapter object is
    /// shared. QuanLiangLcwzAdapter reuses "LCWZ" under StructureQuantity.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Structure, "LCWZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PvLogiciels.dotNetProtector.VirtualizationAttributes]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow")]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "constant encryption")]
    public class LiangLcwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow+")]
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            // Hands the definition to the base implementation unchanged and returns whatever it
            // builds.
            return base.GetComponentProp(i);
        }
    }
}
