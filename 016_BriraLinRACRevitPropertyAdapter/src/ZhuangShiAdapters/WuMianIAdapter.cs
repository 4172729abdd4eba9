/*
 * Fills a TranslateProperty for a decoration-discipline roof element of kind "I". The class is
 * exported under ComponentType.WuMian with key "I" and a NonShared policy, and it derives from
 * BasePropAdapter rather than the column base. IfcName and IfcLongName are taken straight from
 * GetIFC without Check. Name combines the type name with the element's thickness. Height, length,
 * area and volume are each read from the element independently. No width or section fields are
 * set.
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
using WallType = BriraLin.RAC.Core.DB.Component.Types.WallType;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;



namespace BriraLin.RAC.RevitPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// 装饰专业屋面-I类型的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.WuMian, "I")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class WuMianIAdapter : BasePropAdapter, IRevitPropertyAdapter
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
            prop.IfcName = GetIFC(() => GetIfcName(f));
            prop.IfcLongName = GetIFC(() => GetIfcLongName(f));
            // IntName is checked against ConstInt.A2, and the result of Check is turned into a
            // string.
            prop.IntName = Check(ConstInt.A2, () => GetIntName(f, this.GetXinJianBuWei(f))).ToString();
            // ComponentCode is the ToString of the value GetIFC returns.
            prop.ComponentCode = GetIFC(() => GetComponentCode(f)).ToString();

            // The thickness in Name is rounded to 2 decimals, not 3, and is formatted with its
            // unit by GetValueStringWithUnit before being appended to the type name.
            prop.Name = Check(CreateTypeString(WallType.wumian), () => GetTypeName(f, this.GetXinJianBuWei(f)) + CalCommonHelper.GetValueStringWithUnit(Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => GetThickness(f)), ConvertLengthType.Length), 2)));
            // Height, length, area and volume are read from the element. Each is rounded to 3
            // decimals after conversion.
            prop.Height = Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => GetHeight(f)), ConvertLengthType.Length), 3);
            // Length comes from GetLength directly; unlike the column adapters, it is not copied
            // from Height.
            prop.Length = Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => GetLength(f)), ConvertLengthType.Length), 3);
            // Area and volume are converted with the Area and Volumn conversion kinds.
            prop.Area = Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => GetArea(f)), ConvertLengthType.Area), 3);
            prop.Volume = Math.Round(UnitConvert.UnitConvert.InternalUnitConvertToHaoMiByAutoMatch(GetIFC(() => GetVolume(f)), ConvertLengthType.Volumn), 3);

            //返回
            return prop;
        }
    }
}
