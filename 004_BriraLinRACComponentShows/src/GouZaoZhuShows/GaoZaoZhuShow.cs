/*
 * Builds the element set for one model instance inside a new group, hosted on the model's wall.
 * Show resolves the wall first, then the location line, point and level from it, and finds or
 * loads a family symbol named after the model. It places an instance, then scales it so its
 * reported width and height match the model's. Unless the model's define is an Enclosure, it also
 * retypes the wall and adds two more scaled instances. A final, slightly lowered instance is
 * always added. NewFamilyInstance does every placement and sets each instance's offset and host
 * parameters in realtime transactions.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;

using BriraLin.RAC.Common.UI.Tools;
using BriraLin.RAC.ComponentShows.Utility;
using BriraLin.RAC.ComponentShows.ShowFactories;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.DevTools.Construct;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.RvtWrapper.Core.Base;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core.Utilities.Structure;
using BriraLin.RvtWrapper.Core.DB.Ramings;
using BriraLin.RvtWrapper.Core.DB.Structure;
using BriraLin.RAC.Core.DB.DataManager.QueryHelper;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.Core.ComponentManager;


namespace BriraLin.RAC.ComponentShows.GouZaoZhuShows
{
    //构造柱
    [ComponentShowExport(typeof(IComponentShow), ComponentType.GOUZAOZHU)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GaoZaoZhuShow : BaseComponentShow
    {
        #region Fields

        /// <summary>
        /// These are read once when the part is created, and NonShared creation gives each composed
        /// show its own copies.
        /// </summary>
        IModelComponentManager modelComponentManager = AppEnvironment.ModelComponentManager;
        IPropertyManager PropertyManager = AppEnvironment.PropertyManager;
        /// <summary>
        /// Used only by NewFamilyInstance to create instances, while symbol lookups and the group
        /// go through the base document property.
        /// </summary>
        IDocument m_Document = RevitHelper.document;
        IElementTransformUtils m_transformUtil;

        #endregion

        #region IExportProcess 成员

        public override IElement Show(ModelInstance model)
        {
            // 304.8 is the number of millimetres in a foot, so dividing turns the model's
            // millimetre values into feet; for example, 609.6 becomes 2.
            const double mToInch = 304.8;

            IFamily family;
            IFamilySymbol symbol;
            IGroup group;
            IWall wall;
            IPoint p;
            ICurve l;
            ILevel level;
            double width;
            double height;

            string symbolName;

            m_transformUtil = AppEnvironment.ElementTransformUtils;


            width = base.GetValue(model, "Width") / mToInch;
            height = base.GetValue(model, "Height") / mToInch;



            // GetLocationLine, GetLocation and GetLevel all take the wall, so it must be resolved
            // first; the line is also written back onto the model.
            wall = base.GetWallByInstance(model);
            l = base.GetLocationLine(model, wall);
            LocationSetter.SetLocationLine(model, l);

            p = base.GetLocation(model, wall);
            level = base.GetLevel(model, wall);

            group = document.NewGroup;
            symbolName = model.Name;

            symbol = this.GetFamilySymbolByTypeName(symbolName);

            // When no symbol has the model's name, LoadFamily supplies one. When one exists but
            // its family category is also named after the model, export stops with an
            // ExportException.
            if (symbol == null)
            {
                IFamily f;
                this.LoadFamily(model, out f, out symbol);
            }
            else if (symbol.Family != null && symbol.Family.FamilyCategory != null && symbol.Family.FamilyCategory.Name.Equals(symbolName))
            {
                throw new ExportException("类别" + symbolName + "已经加载一个叫" + symbolName + " 的族 ");
            }

            // Makes z relative to the level; with p.z 10 and level height 3 this gives 7, and a
            // zero level leaves p.z unchanged.
            var z = level.GetHeight() == 0 ? p.z : p.z - level.GetHeight();

            IFamilyInstance fi = this.NewFamilyInstance(l, symbol, wall, level, z);//设置T1板


            // Scale ratios compare the model size with the size the placed instance reports; a
            // width of 1.312 against a reported 0.656 gives sx = 2.
            double wCX = fi.Element.GetValue(VE_ParameterConfig.IActualParameter.GetInstance().WIDTH);
            double hCY = fi.Element.GetValue(VE_ParameterConfig.IActualParameter.GetInstance().HEIGHT);

            double wSX = width;
            double hSY = height;
            double sx = wSX / wCX;
            double sy = hSY / hCY;

            // The middle factor stays 1, so only the width and height axes are stretched.
            if (sx != 0 || sy != 0)
            {
                IElementTransformUtils TransformUtil = AppEnvironment.ElementTransformUtils;
                TransformUtil.Scale(fi.Element, sx, 1, sy);
            }

            group.AddMember(fi.Element);




            //设置T2  
            {
                // 1000 / 304.8 raises this placement by about 3.28 above the level-relative point.
                z = level.GetHeight() == 0 ? p.z + 1000 / mToInch : p.z - level.GetHeight() + 1000 / mToInch;
                // Wall retyping and the two extra pieces apply only when the define's component
                // type is not Enclosure.
                if (model.Define.RacComponentType != ComponentType.Enclosure)
                {
                    wall.Element.SetParameter(VE_ParameterConfig.IActualParameter.GetInstance().TYPE, "计算梁");

                    IFamilySymbol newSymbol = this.GetFamilySymbolByTypeName("计算梁" + symbolName);

                    if (newSymbol == null)
                    {
                        this.LoadFamily(model, out family, out newSymbol);

                        if (family == null)
                        {
                            // When LoadFamily yields no family, the family is opened from the
                            // local path registered for the model's TypeID.
                            family = DevTools.Construct.Family.OpenFamily(LocalFileManager.GetPathFromType(model.TypeID), false);
                        }
                    }
                    else if (newSymbol.Family != null && newSymbol.Family.FamilyCategory != null && newSymbol.Family.FamilyCategory.Name.Equals(symbolName))
                    {
                        throw new ExportException("类别" + symbolName + "已经加载一个叫计算梁" + symbolName + " 的族 ");
                    }

                    IFamilyInstance fiqy = this.NewFamilyInstance(l, symbol, wall, level, z);//qiang long de T2板
                     // These ratios are measured against the first instance's reported size, not
                     // the size of fiqy.
                     wCX = fi.Element.GetValue(VE_ParameterConfig.IActualParameter.GetInstance().WIDTH);
                     hCY = fi.Element.GetValue(VE_ParameterConfig.IActualParameter.GetInstance().HEIGHT);

                     wSX = width;
                     hSY = height;
                    int fx;
                    // With TypeID 5001 the height grows by 0.001 instead of shrinking; a height of
                    // 3 gives 3.001 rather than 2.999.
                    if (model.TypeID != 5001)
                    {
                        fx = 1;
                    }
                    else
                    {
                        fx = -1;
                    }
                    double wSZ = height - 0.001 * fx;
                    double hSZ = 0.07;
                    double sxQY = wSX / wCX;
                    double syQY = wSZ / hCY;
                    double szQY = hSZ / 0.06;
                    if (sxQY != 0 || syQY != 0 || szQY != 0)
                    {
                        IElementTransformUtils TransformUtil = AppEnvironment.ElementTransformUtils;
                        TransformUtil.Scale(fiqy.Element, sxQY, 1, syQY);
                    }



                    // Passes p.z without subtracting the level height, unlike the other
                    // placements.
                    IFamilyInstance qiang3 = this.NewFamilyInstance(l, symbol, wall, level, p.z);//qiang markbei 板

                     wCX = fi.Element.GetValue(VE_ParameterConfig.IActualParameter.GetInstance().WIDTH);
                     hCY = fi.Element.GetValue(VE_ParameterConfig.IActualParameter.GetInstance().HEIGHT);

                     wSX = width;
                     hSY = 0.06;

                    double sxQY2 = wSX / wCX;
                    double syQY2 = hSY / hCY;
                    double szQY2 = 1;
                    if (sxQY2 != 0 || syQY2 != 0 || szQY2 != 0)
                    {
                        IElementTransformUtils TransformUtil = AppEnvironment.ElementTransformUtils;
                        TransformUtil.Scale(qiang3.Element, sxQY2, szQY2, syQY2);
                    }

                    group.AddMember(fiqy.Element);
                    group.AddMember(qiang3.Element);
                }


                // Lowers the piece by one thousandth of its height; with a height of 3 and a level
                // at 0, z is p.z - 0.003.
                z = level.GetHeight() == 0 ? p.z - 0.001 * height : p.z - level.GetHeight() - 0.001 * height;

                IFamilyInstance fi2 = this.NewFamilyInstance(l, symbol, wall, level, z);//skleton


                 wCX = fi.Element.GetValue(VE_ParameterConfig.IActualParameter.GetInstance().WIDTH);
                 hCY = fi.Element.GetValue(VE_ParameterConfig.IActualParameter.GetInstance().HEIGHT);

                 wSX = width;
                 hSY = height;
                double dXY = 0.001;

                double sx2 = wSX / wCX;
                // Trims 0.001 from each end; with a height of 3 and hCY 1.5, sy2 = 2.998 / 1.5 ≈
                // 1.9987.
                double sy2 = (hSY - 2 * dXY) / hCY;
                if (sx2 != 0 || sy2 != 0)
                {
                    IElementTransformUtils TransformUtil = AppEnvironment.ElementTransformUtils;
                    TransformUtil.Scale(fi2.Element, sx2, 1, sy2);
                }

                group.AddMember(fi2.Element);
            }
            // The created elements can be reached only through the group, since the method returns
            // null.
            return null;
        }

        #region 得到SymbolName

        /// <summary>
        /// Returns the first symbol whose Name matches exactly (case-sensitive), or null when none
        /// does.
        /// </summary>
        IFamilySymbol GetFamilySymbolByTypeName(string symbolName)
        {
            var symbols = document.FamilySymbolCollector.Elements.OfType<IFamilySymbol>();

            return symbols.FirstOrDefault(symbol => symbol.Name == symbolName);
        }


        #endregion
        #region 新增符号实例

        /// <summary>
        /// p_z must have a value, because .Value on an empty nullable throws
        /// InvalidOperationException.
        /// </summary>
        IFamilyInstance NewFamilyInstance(ICurve line, IFamilySymbol symbol, IWall wall, ILevel level, double? p_z)
        {
            IFamilyInstance instance = m_Document.FamilyCreate.NewFamilyInstance(line, symbol, level, StructuralType.NonStructural);

            // The offset is the wall height minus p_z converted to centimetres, and the result is
            // then converted again into decimal feet.
            double height = wall.Height - Unit.Convert(p_z.Value, oldUnitsType, DisplayUnitType.DUT_CENTIMETERS);

            height = Unit.Convert(height, oldUnitsType, DisplayUnitType.DUT_DECIMAL_FEET);


            // OFFSET and HOST are set in separate realtime transactions after creation, so the
            // instance already exists when its parameters change.
            AppEnvironment.Transaction.Realtime(() => { instance.Element.SetParameter(VE_ParameterConfig.IActualParameter.GetInstance().OFFSET, height); });
            AppEnvironment.Transaction.Realtime(() => { instance.Element.SetParameter(VE_ParameterConfig.IActualParameter.GetInstance().HOST, wall.Element.Id); });

            return instance;
        }


        #endregion 

        #endregion
    }
}
