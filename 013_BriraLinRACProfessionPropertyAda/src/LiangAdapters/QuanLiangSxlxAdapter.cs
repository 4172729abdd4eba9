/*
 * Serves profession properties for structure-quantity components under the "SXLX" key, overriding
 * GetComponentProp only to call BasePropAdapter with the same definition.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// NonShared creation gives every importer its own instance, so no adapter object is shared
    /// between them.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.StructureQuantity, "SXLX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PvLogiciels.dotNetProtector.VirtualizationAttributes]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow")]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "constant encryption")]
    public class QuanLiangSxlxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

        [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow+")]
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
	{
            // Returns the base result as is, so this lookup behaves identically to
            // BasePropAdapter.
            return base.GetComponentProp(i);
	}
    }
}
