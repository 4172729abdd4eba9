/*
 * Serves profession properties for structure components under the "JGLX" key by exposing
 * BasePropAdapter unchanged through the IProfessionPropertyAdapter contract.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// QuanLiangJglxAdapter exports the same "JGLX" key under StructureQuantity, so only the
    /// ComponentType argument tells these two exports apart.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Structure, "JGLX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PvLogiciels.dotNetProtector.VirtualizationAttributes]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow")]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "constant encryption")]
    public class LiangJglxAdapter : BasePropAdapter, IProfessionPropertyAdapter
   {

        [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow+")]
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
	    {
            // Passes the same definition to BasePropAdapter and returns its result untouched, so
            // lookups match the base class exactly.
            return base.GetComponentProp(i);
	    }
   }
}
