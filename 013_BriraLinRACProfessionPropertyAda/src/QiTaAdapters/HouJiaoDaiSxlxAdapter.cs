/*
 * Exports the HouJiaoDai adapter for key "SXLX", with NonShared giving each import a new instance,
 * and overrides GetComponentProp so that it returns one fixed, read-only, string-typed property.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using QiTa = BriraLin.RAC.Core.Strings.QiTaResStrings;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
   [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.HouJiaoDai, "SXLX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    
    public class HouJiaoDaiSxlxAdapter :  BasePropAdapter ,IProfessionPropertyAdapter
    {

        public override ProfessionProperty  GetComponentProp(ComponentDefine i)
        {
            // Passes QiTa.SXLX as both of the first two constructor arguments, String as the value
            // type, and empty strings for the last three.
            ProfessionProperty prop = new ProfessionProperty(QiTa.SXLX, QiTa.SXLX, typeof(String), "", "", "");
            // Each call builds a new object, so marking it read-only affects only the instance
            // returned here.
            prop.IsOnlyRead = true;
           
            return prop;
        }
    }
}
