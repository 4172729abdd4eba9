/*
 * Fills a TranslateProperty for an element exported under Color with key JMXZ by calling helpers
 * that each write into the same object. The sequence is SetGjsl, SetDGJS, SetJmgzgjgs, SetJfl, the
 * GJMC and GG text built from ZLDDuJi and the first config key, SetGuigeInfo, the hook length, and
 * finally the common DuJi setup.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Color, "JMXZ")]
    public class LiangJmxzAdapter : JiChuCommonAdapter, IRevitPropertyAdapter
    {
        public Core.DB.Property.TranslateProperty GetComponentProp(IElement f) {
            Core.DB.Property.TranslateProperty prop = new Core.DB.Property.TranslateProperty { Translator = base.PropTranslator };

            //设置钢筋数量
            DuJiChengTaiUtil.SetGjsl (prop, f);
            
            //设置度阶数项
            DuJiChengTaiUtil.SetDGJS (prop, f);
            
            //设置义侧面构造钢筋根数
            DuJiChengTaiUtil.SetJmgzgjgs (prop, f);

            //设置筋方量
            DuJiChengTaiUtil.SetJfl (prop, f);

            //设置构件名称
            SetStringValue (prop, InterfaceUtils.ZLDDuJi + InterfaceUtils.BGDuJiConfigInfoRet.Keys.FirstOrDefault<String> (), "GJMC");

			//设置规格
			SetStringValue (prop, InterfaceUtils.ZLDDuJi + InterfaceUtils.BGDuJiConfigInfoRet.Keys.FirstOrDefault<String> (), "GG");

            //获取规格
            DuJiChengTaiUtil.SetGuigeInfo(prop,f);

			//设置弯钩长
            SetStringValue (prop, DuJiCommonUtil.SetWangGouChang (f), "WGC");

            // As in the other adapters, the common setup comes last and works on the already
            // filled object.
            InterfaceUtils.SetUpPropertyForDuJiGujinCommon (prop, f);

            return prop;
             }
    }
}
