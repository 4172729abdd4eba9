/*
 * Computes a strip-panel width value from the holes in c.Hole. Each hole is resolved to a
 * component, and holes that pass the hosting-structure check are excluded. Plain openings are
 * collected unchanged. Pipe holes with a tube offset get their auxiliary segments reshaped, and a
 * cloned channel component is added to the document. The list is measured by the inherited
 * GetNumberResult with the "Ss" key, then converted by ConvertWordNumber2 into the returned text.
 * The calculator writes into c.Doc, through both the modified geometry points and the added clone.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.hldbl, "SS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalXuanTiaoBanSs : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Returns null when c.Doc is missing and an empty InterResult when the list ends up empty.
        /// Otherwise it returns a result marked Exist and ValueChanged, holding the converted
        /// number as text.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {

            if (c.Doc == null)
            {
                return null;
            }

            List<IComponent> holeComponentList = new List<IComponent>();
            foreach (var holeId in c.Hole.ElementIdList)//天花板上的洞口
            {
                IComponent Mep = c.Doc.GetById(holeId);
                if (Mep == null)
                {
                    continue;
                }
                bool inWall = false;
                // The box test below runs only for a non-blank structure type; a blank type means
                // the hole is never excluded here.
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
                        // The six bounding-box values are written as min X, Y, Z and max X, Y, Z,
                        // separated by spaces. Splitting on the space passes them to PointWithType
                        // in that order.
                        string strJava = java.Min.X + " " + java.Min.Y + " " + java.Min.Z + " " + java.Max.X + " " + java.Max.Y + " " + java.Max.Z;

                        PointWithType pwt = new PointWithType(strJava.Split(' '));
                        // The box top is raised to no less than 10000, so 2500 becomes 10000 and
                        // 15000 is unchanged.
                        pwt.PtMax.Z = pwt.PtMax.Z < 10000 ? 10000 : pwt.PtMax.Z;
                        // With FromId B2 and structure type P, this key reads
                        // B2_baffleplate_P_conditions.
                        string indentify = c.FromId + "_baffleplate_" + mepInWallType + "_conditions";
                        // One matching geometry is enough: the hole is flagged and its remaining
                        // geometry is not checked.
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

                // A hole with no tube offset is collected only if its document name lacks the
                // conventional-pipe default value. Otherwise it fits neither branch and is
                // skipped.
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

                    // The hole's segments come from a separate component named hldblAuxiliary_
                    // plus the hole id. If that component is absent, the hole is skipped.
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

                        // Half the diameter gives the offset. A diameter of 160 yields 80, so each
                        // reshaped segment runs from 80 below to 80 above its start point.
                        double mr = diameter / 2;

                        // An X difference is checked first, then a Y difference. A segment with
                        // neither keeps its points, and the check is made after conversion to
                        // millimetres.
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
                    // The clone of the edited auxiliary component becomes an MEP channel with
                    // FromId Duplicate plus the hole id. It has the hole as its parent and no
                    // children, and it is registered in the document and in the list.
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

            // Exactly "Ss", compared case-sensitively, gives HldbSs; anything else gives HldbSq.
            string calMMValueType = c.CalcPropertyType == @"Ss" ? Cal_CalMMValueType.HldbSs : Cal_CalMMValueType.HldbSq;
            string wordNum = ConvertWordNumber2("II_CalculateDimensions", GetNumberResult(c, calMMValueType, holeComponentList, "Ss"));
            return new InterResult()
            {
                Exist = true,
                ValueChanged = true,
                TextValue = wordNum,
            };
        }
    }
}
