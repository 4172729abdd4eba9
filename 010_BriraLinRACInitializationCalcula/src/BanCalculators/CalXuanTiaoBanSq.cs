/*
 * Works out a strip-panel width value from the holes listed in c.Hole. It resolves each hole to a
 * component and skips any hole whose hosting check succeeds. Plain openings are kept as they are.
 * Pipe holes with a tube offset have their auxiliary segments turned vertical, and a cloned
 * channel component is added to the document. The collected components go to the inherited
 * GetLineNumberResults with the "Sq" key, and ConvertWordNumber2 turns that number into the text
 * of the result. Calculate changes c.Doc, both through the edited geometry points and through the
 * added clone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;


namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    /// <summary>
    /// 选条板宽度
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.hldbl, "Sq")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalXuanTiaoBanSq : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Returns null without a document. Returns an empty InterResult when no hole yields a
        /// component. Otherwise it returns a result flagged Exist and ValueChanged, carrying the
        /// converted text.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {

            if (c.Doc == null)
            {
                return null;
            }
            List<IComponent> holeComponentList = new List<IComponent>();

            foreach (var holeId in c.Hole.ElementIdList)//墙体上的洞口
            {
                IComponent Mep = c.Doc.GetById(holeId);
                if (Mep == null)
                {
                    continue;
                }
                bool inWall = false;
                // A non-blank structure type means the hole sits in a hosting structure, and only
                // then are its geometry boxes tested. A blank type leaves inWall false.
                string mepInWallType = Cal_TotalSubtraction.GetStructTypeWhereMepInWall(c, holeId, MepWallType.In_Hosting);
                if (!string.IsNullOrWhiteSpace(mepInWallType))
                {
                    foreach (var geoid in Mep.Geometry.ElementIdList)
                    {
                        IGeometry en = c.Doc.GetById(geoid) as IGeometry;
                        if (en == null)
                        {
                            continue;
                        }
                        var java = en.Solid.BoundingBox;
                        // The box is flattened into six space-separated numbers in the order min
                        // X, Y, Z, then max X, Y, Z. The split hands them to PointWithType in that
                        // order.
                        string strJava = java.Min.X + " " + java.Min.Y + " " + java.Min.Z + " " + java.Max.X + " " + java.Max.Y + " " + java.Max.Z;

                        PointWithType pwt = new PointWithType(strJava.Split(' '));
                        // The top of the box is lifted to at least 10000: a max Z of 3000 becomes
                        // 10000, while 12000 stays.
                        pwt.PtMax.Z = pwt.PtMax.Z < 10000 ? 10000 : pwt.PtMax.Z;
                        // The key joins the calculator's FromId and the structure type; FromId A1
                        // with type W gives A1_baffleplate_W_conditions.
                        string indentify = c.FromId + "_baffleplate_" + mepInWallType + "_conditions";
                        // The first geometry for which j returns true marks the hole and stops the
                        // scan, and the hole is then left out entirely.
                        if (j(c, pwt.PtMin, pwt.PtMax, indentify))
                        {
                            inWall = true;
                            break;
                        }
                    }
                }

                if (inWall)
                {
                    continue;
                }

                // A hole without a tube offset is kept unless its document name contains the
                // conventional-pipe default value. Such a hole matches neither branch and is
                // dropped.
                if (!c.IsExistTubeOffset(holeId) && !(Cal_Common.GetDoc(c, holeId).Name.Contains(ResourceSingleton.Resource.GetDefaultValue(TubeOffsetGetGlobalParamter.comp_ConventionalPipe))))
                {//非管线的机电管线
                    IComponent holecomponent = c.Doc.GetById(holeId);
                    if (holecomponent != null)
                    {
                        holeComponentList.Add(holecomponent);
                    }
                }
                else if (c.IsExistTubeOffset(holeId))//管线的机电管线
                {
                    IComponent holecomponent = c.Doc.GetById(holeId);
                    double diameter = 0;
                    if (holecomponent == null)
                    {
                        continue;
                    }

                    diameter = holecomponent.Property.GetPropertyDouble(CalType.Cal_Diameter);

                    // A pipe hole needs a companion component whose id is the hole id prefixed
                    // with hldblAuxiliary_. Without it, the hole contributes nothing.
                    IComponent cmp = c.Doc.GetById("hldblAuxiliary_" + holeId);
                    if (cmp == null)
                    {
                        continue;
                    }
                    foreach (var item in cmp.Geometry.ElementIdList)
                    {
                        IGeometry g = c.Doc.GetById(item) as IGeometry;
                        if (g == null)
                        {
                            continue;
                        }

                        var svPt = g.StartPoint.Coord;
                        var evPt = g.EndPoint.Coord;
                        SVector sv = new SVector(svPt);
                        SVector ev = new SVector(evPt);

                        double mr = diameter / 2;

                        // A segment with an X difference, or failing that a Y difference, is
                        // rewritten in place as a vertical segment centred on its start point.
                        // With diameter 200 and start Z 500, the start moves to Z 400 and the end
                        // becomes the start point at Z 600. Segments with neither difference are
                        // untouched.
                        if (UnitHelper.FootToMm(sv.X - ev.X) != 0)
                        {
                            g.StartPoint.Coord = sv.Add(new SVector(0, 0, -mr)).Coord;
                            g.EndPoint.Coord = sv.Add(new SVector(0, 0, mr)).Coord;
                        }
                        else if (UnitHelper.FootToMm(sv.Y - ev.Y) != 0)
                        {
                            g.StartPoint.Coord = sv.Add(new SVector(0, 0, -mr)).Coord;
                            g.EndPoint.Coord = sv.Add(new SVector(0, 0, mr)).Coord;
                        }
                    }
                    // The edited auxiliary component is cloned, renamed to Duplicate plus the hole
                    // id, linked to the hole as its parent, cleared of children and typed as an
                    // MEP channel. It is then added to both the document and the list.
                    IComponent newCmp = (IComponent)cmp.Clone();
                    newCmp.FromId = "Duplicate" + holeId;
                    newCmp.Property.SetPropertyValue(CalType.Cal_GLBChindren, string.Empty);
                    newCmp.Property.SetPropertyValue(CalType.Cal_FatherGLB, holeId);
                    newCmp.Property.SetPropertyObj(CalType.Cal_Type, PrimaryType.MEP_Channel);
                    c.Doc.AddComponent(newCmp);
                    holeComponentList.Add(newCmp);
                }
            }


            if (holeComponentList.Count <= 0)
            {
                return new InterResult();
            }

            // Only an exact, case-sensitive "Ss" property type selects HldbSs; every other value
            // falls back to HldbSq.
            string calMMValueType = c.CalcPropertyType == @"Ss" ? Cal_CalMMValueType.HldbSs : Cal_CalMMValueType.HldbSq;
            string wordNum = ConvertWordNumber2("II_CalculateDimensions", GetLineNumberResults(c, calMMValueType, holeComponentList, "Sq"));
            return new InterResult()
            {
                Exist = true,
                ValueChanged = true,
                TextValue = wordNum,
            };
        }
    }
}
