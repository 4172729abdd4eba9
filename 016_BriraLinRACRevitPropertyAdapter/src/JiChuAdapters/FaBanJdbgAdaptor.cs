/*
 * Fills a TranslateProperty for an element exported under Color with key jDBG by running shared
 * helpers in a fixed order on one object. The order is SetGjsl, SetDBGJS, two constant brush
 * values, SetJfl, the name and specification text, the hook length from DuJiCommonUtil, and last
 * the common DuJi setup.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Color, "jDBG")]
    public class FaBanJdbgAdaptor : JiChuCommonAdapter, IRevitPropertyAdapter
    {
         public Core.DB.Property.TranslateProperty GetComponentProp(IElement f) {
            Core.DB.Property.TranslateProperty prop = new Core.DB.Property.TranslateProperty { Translator = base.PropTranslator };

            //设置钢筋数量
            DuJiChengTaiUtil.SetGjsl (prop, f);
            
            //设置度阶数项
            DuJiChengTaiUtil.SetDBGJS (prop, f);
            
            //设置浇指类别
            SetStringValue (prop, ZuJianCommonUtil.BRUSH_WALL_CEIL, "GGJZLB");
                    
            // GGJZLB and GGLB take fixed constants from ZuJianCommonUtil, not values read from the
            // element.
            SetStringValue (prop, ZuJianCommonUtil.BRUSH_WALL, "GGLB");
            
            //设置筋方量
            DuJiChengTaiUtil.SetJfl (prop, f);
            
            //设置构件名称
            SetStringValue (prop, InterfaceUtils.ZLDDuJi + InterfaceUtils.BGDuJiConfigInfoRet.Keys.FirstOrDefault<String> (), "GJMC");

			//设置规格
			SetStringValue (prop, InterfaceUtils.ZLDDuJi + InterfaceUtils.BGDuJiConfigInfoRet.Keys.FirstOrDefault<String> (), "GG");

            //设置弯钩长
            SetStringValue (prop, DuJiCommonUtil.SetWangGouChang (f), "WGC");

            // GJMC and GG above both hold ZLDDuJi followed by the first key of
            // BGDuJiConfigInfoRet. When that key collection is empty, FirstOrDefault yields null,
            // and the concatenation leaves ZLDDuJi alone.
            InterfaceUtils.SetUpPropertyForDuJiGujinCommon (prop, f);
                    
                    return prop;
            
             }
    }
}
