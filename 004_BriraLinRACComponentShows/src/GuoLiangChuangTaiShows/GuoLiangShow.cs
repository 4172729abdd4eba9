/*
 * Places three family instances on the model's host wall. The first is a top piece whose type name
 * embeds the model's width and height; two side pieces use a fixed 200X50 type. Each symbol is
 * found by type name together with the family name of the closest define, or loaded when missing.
 * Its "厚度" value is set to the model length before placement. The first instance takes the model's
 * size, the second is repositioned from the first's "右" point, and the first instance is returned.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.DataManager.QueryHelper;
using BriraLin.RAC.Core.DB.DataManager.Utils;
using BriraLin.RAC.Core.DB.Session;
using BriraLin.RAC.Core.ExImp.CommandSetting;
using BriraLin.RAC.DevTools.Construct;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.RAC.ComponentShows.ShowFactories;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.ComponentShows.Utility;
using BriraLin.RvtWrapper.Core.DB.Identification;
using BriraLin.RvtWrapper.Core.Base;
using BriraLin.RvtWrapper.Core.DB.Ramings;
using BriraLin.RvtWrapper.Core.DB.Structure;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RvtWrapper.Core.DB.Curves;
using BriraLin.RvtWrapper.Core.Utilities.Structure;
using BriraLin.RAC.Common.UI.Tools;
using BriraLin.RAC.ComponentShows.DataBuilders.Utility;
using BriraLin.RvtWrapper.Core.DB.Elements;
using BriraLin.RAC.Core.DB.Model.Enums;
using BriraLin.RAC.DevTools.Reinforce.Walls;
using BriraLin.RAC.DevTools.Construct.Walls;
using BriraLin.RvtWrapper.Core.DB.Elements.Types;

namespace BriraLin.RAC.ComponentShows.GuoLiangChuangTaiShows
{
    //过梁窗台
    [ComponentShowExport(typeof(IComponentShow), ComponentType.GUOLIANGCHUANGTAI)]
    [PartCreationPolicy(CreationPolicy.NonShared)] 
    public class GuoLiangShow : BaseComponentShow
    {

        [Import]
        IElementTransformUtils ElementTransformUtils { get; set; }//需要Import才可以实现空间转换

        IModelComponentManager modelComponentManager = AppEnvironment.ModelComponentManager;
        IPropertyManager PropertyManager = AppEnvironment.PropertyManager;
        IDocument m_Document = RevitHelper.document;
        IElementTransformUtils m_transformUtil;

        //实现接口方法
        public override IElement Show(ModelInstance model)
        {
            const double mToInch = 304.8;

            IFamilySymbol symbol;

            IWall wall;
            IPoint p;
            ICurve l;
            ILevel level;
            double length;
            double width;
            double height;



            string symbolName;
            string hightString;
            string widthString;

            ModelDefine defineTop;
            ModelDefine defineSide;

            IFamilyInstance GuoLiangChuangTai1;
            IFamilyInstance GuoLiangChuangTai2;
            IFamilyInstance GuoLiangChuangTai3;


            // ElementTransformUtils is filled by MEF composition through [Import]; Show copies it
            // into the field on each call.
            m_transformUtil = ElementTransformUtils;
            wall = base.GetWallByInstance(model);
            l = base.GetLocationLine(model, wall);
            LocationSetter.SetLocationLine(model, l);

            p = base.GetLocation(model, wall);
            level = base.GetLevel(model, wall);

            // Dividing by 304.8 turns millimetres into feet, so 1200 becomes about 3.94.
            length = base.GetValue(model, "Length") / mToInch;
            width = base.GetValue(model, "Width") / mToInch;
            height = base.GetValue(model, "Height") / mToInch;



            // The type name is built from the millimetre values, so width 400 and height 250 in
            // millimetres give 400 and 250 in the name.
            hightString = base.GetValue(model, "Height") + "";
            widthString = base.GetValue(model, "Width") + "";
            symbolName = "梁帽" + "(" + widthString + "X" + hightString + ")";//梁帽（400X250）

            // The lookup key is the class name plus the type name, for example
            // GuoLiangShow梁帽(400X250).
            defineTop = base.GetClosetDefine(model, "GuoLiangShow" + symbolName);
            symbol = this.GetFamilySymbolByTypeNameAndModelDefine(symbolName, defineTop);
            // LoadFamily is the fallback when no symbol matches both the type name and the
            // define's family name.
            if (symbol == null)
            {
                IFamily f;
                this.LoadFamily(model, out f, out symbol);
            }
            // "厚度" is written on the symbol before any instance of it is created.
            SetValue(symbol.Element, "厚度", length);


            GuoLiangChuangTai1 = this.NewFamilyInstance(l, symbol, wall, level, p.z);

            // The Height parameter is written last, after copying Length, Width and Height from
            // the model, so it ends in feet rather than the copied value.
            if (GuoLiangChuangTai1 != null)
            {
                base.SetValueFromParameters(GuoLiangChuangTai1.Element, model, new string[] { "Length", "Width", "Height" });
                base.SetValue(GuoLiangChuangTai1.Element, "Height", height);
            }




            //梁板 200X50
            hightString = "50";
            // The side-piece size is fixed at 200X50 and does not depend on the model.
            widthString = "200";
            symbolName = "梁板" + "(" + widthString + "X" + hightString + ")";


            defineSide = base.GetClosetDefine(model, "GuoLiangShow" + symbolName);

            symbol = this.GetFamilySymbolByTypeNameAndModelDefine(symbolName, defineSide);
            if (symbol == null)
            {
                IFamily f;
                this.LoadFamily(model, out f, out symbol);
            }
            SetValue(symbol.Element, "厚度", length);
            GuoLiangChuangTai2 = this.NewFamilyInstance(l, symbol, wall, level, p.z);
            // Both side pieces start at the same point; only the second is moved by NewOrigin.
            GuoLiangChuangTai3 = this.NewFamilyInstance(l, symbol, wall, level, p.z);
            // The second piece's origin is taken from the first instance's "右" point.
            SetValue(GuoLiangChuangTai2.Element, "NewOrigin", GuoLiangChuangTai1.Element.GetValueXYZ("右"));


            return GuoLiangChuangTai1;
        }
        /// <summary>
        /// The symbol must match both by type name and by owning family name; define must be
        /// non-null once a candidate with a family is reached.
        /// </summary>
        IFamilySymbol GetFamilySymbolByTypeNameAndModelDefine(string symbolName, ModelDefine define)
        {
            var symbols = document.FamilySymbolCollector.Elements.OfType<IFamilySymbol>();

            return symbols
                .Where(symbol => symbol.Name == symbolName)
                .FirstOrDefault(symbol => symbol.Family != null && symbol.Family.Name == define.Name);
        }
        /// <summary>
        /// Unlike the placement in the column show, this passes the wall as host at creation and
        /// sets no HOST parameter.
        /// </summary>
        IFamilyInstance NewFamilyInstance(ICurve line, IFamilySymbol symbol, IWall wall, ILevel level, double? p_z)
        {
            IFamilyInstance instance = m_Document.FamilyCreate.NewFamilyInstance(line, symbol, wall, level, StructuralType.NonStructural);
            double height = wall.Height - Unit.Convert(p_z.Value, oldUnitsType, DisplayUnitType.DUT_CENTIMETERS);
            // The offset is left unset when creation returns null or the difference is exactly -1.
            if (height != -1 && instance != null)
            {
                height = Unit.Convert(height, oldUnitsType, DisplayUnitType.DUT_DECIMAL_FEET);
                AppEnvironment.Transaction.Realtime(() => { instance.Element.SetParameter(VE_ParameterConfig.IActualParameter.GetInstance().OFFSET, height); });
            }
            return instance;
        }
    }
}
