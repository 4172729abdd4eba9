/*
 * Serves profession properties for structure-quantity components under the "LCWZ" key, routing
 * GetComponentProp back to BasePropAdapter with no added logic.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// LiangLcwzAdapter uses the same "LCWZ" key under ComponentType.Structure; only
    /// StructureQuantity distinguishes this export. NonShared gives each import a fresh instance.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.StructureQuantity, "LCWZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PvLogiciels.dotNetProtector.VirtualizationAttributes]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow")]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "constant encryption")]
    public class QuanLiangLcwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow+")]
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            // Delegates straight to the base override with the same definition and returns what it
            // builds.
            return base.GetComponentProp(i);
        }
    }
}
