/*
 * Maps a hidden-column element of kind "G" to a TranslateProperty. The class is exported under
 * ComponentType.JalleRa with key "G" and NonShared creation. It uses the AZG constants for the IFC
 * names and standard code, and StructStair.G for the type string. Height, width and thickness are
 * read through the G-specific getters on JalleRaCommon. Length follows height, and the section
 * text combines width and thickness. Area and volume use the base readers, and each value is
 * converted and rounded to 3 decimals.
 */
using System;
using System.ComponentModel.Composition;

using Autodesk.Revit.DB;

using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.RevitPropertyAdapter.Helper;
using StructStair = BriraLin.RAC.Core.DB.Component.Types.StructType;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;



namespace BriraLin.RAC.RevitPropertyAdapter.ZhuAdapters
{
    /// <summary>
    /// 暗柱-G类型的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.JalleRa, "G")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class JalleRaGAdapter : ZhuCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取构件的转换属性
        /// </summary>
        /// <returns>返回转换结果</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            //获取转换实体
            TranslateProperty prop = new TranslateProperty();

            //实现属性值转换
            prop.IfcName = Check(GetIFC(() => ErrorConstants.IFC_CONSTANTS_AZG), () => GetIfcName(f));
            prop.IfcLongName = Check(ErrorConstants.IFC_LONGNAME_CONSTANTS_AZG, () => GetIfcLongName(f));
            // GetXinJianBuWei(f) is computed here for IntName and again inside the Name and
            // StandardCode lambdas.
            prop.IntName = Check(ConstInt.UE5, () => GetIntName(f, this.GetXinJianBuWei(f)));
            prop.ComponentCode = GetIFC(() => GetComponentCode(f)).ToString();

            // Name concatenates the long name with the IntName text and passes the G type string
            // to Check.
            prop.Name = Check(CreateTypeString(StructStair.G), () => GetIfcLongName(f) + GetIntName(f, this.GetXinJianBuWei(f)));
            prop.StandardCode = Check(ErrorConstants.AZG, () => GetIfcLongName(f) + GetIntName(f, this.GetXinJianBuWei(f)));

            prop.Material = Check(GetIFC(() => GetMaterial(f)));

            // The height comes from GetGHeight and is rounded before the zero test.
            prop.Height = Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => JalleRaCommon.GetGHeight(f)), ConvertLengthType.Length), 3);
            // A converted height such as 0.0004 rounds to 0.000 and triggers the fallback.
            if (Math.Round(prop.Height, 3) == 0.0)
            {
                // The fallback is the PkLength of the prop created above; this method never writes
                // it.
                prop.Height = prop.PkLength;
            }
            // Length is rounded again to cover the unrounded PkLength path.
            prop.Length = Math.Round(prop.Height, 3);//高度等于长度 

            prop.StructWidth = Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => JalleRaCommon.GetGWidth(f)), ConvertLengthType.Length), 3);
            // Thickness comes from GetGThickness, independent of StructWidth.
            prop.Thickness = Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => JalleRaCommon.GetGThickness(f)), ConvertLengthType.Length), 3);
            // Each side is the dimension times the converted 0.001, rounded to 3 decimals,
            // multiplied by 1000 and formatted. The two sides are joined width first, then "x",
            // then thickness.
            prop.StructSectionSize = Check(CalCommonHelper.GetValueString(Math.Round(prop.StructWidth * UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(0.001, ConvertLengthType.Length), 3) * 1000) + "x" + CalCommonHelper.GetValueString(Math.Round(prop.Thickness * UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(0.001, ConvertLengthType.Length), 3) * 1000));
            // Area and volume use the Area and Volumn conversion kinds and are rounded to 3
            // decimals.
            prop.Area = Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => GetArea(f)), ConvertLengthType.Area), 3);
            prop.Volume = Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => GetVolume(f)), ConvertLengthType.Volumn), 3);

            //返回
            return prop;
        }
    }
}
