/*
 * Produces a strip-panel width value from the holes in c.Hole. Each hole is resolved in the
 * document, and a hole is dropped if the hosting check succeeds for any of its geometry boxes.
 * Ordinary openings are kept. Pipe holes with a tube offset have their auxiliary segments made
 * vertical and contribute a cloned channel component, which is also added to the document. The
 * inherited GetCirCleNumberResult measures the list with the "Sz" key, and ConvertWordNumber2
 * formats the result text. Running it edits c.Doc through both the changed geometry points and the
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.hldbl, "Sz")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalXuanTiaoBanSz : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Gives null when c.Doc is null and an empty InterResult if nothing is collected.
        /// Otherwise it returns a result with Exist and ValueChanged set and the formatted number
        /// as TextValue.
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
                // Boxes are tested only when this structure type is non-blank; a blank result
                // keeps the hole in play.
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
                        // Min X, Y, Z then max X, Y, Z are joined with spaces, and the split feeds
                        // them to PointWithType in that order.
                        string strJava = java.Min.X + " " + java.Min.Y + " " + java.Min.Z + " " + java.Max.X + " " + java.Max.Y + " " + java.Max.Z;

                        PointWithType pwt = new PointWithType(strJava.Split(' '));
                        // A max Z under 10000 is raised to 10000; for example, 4000 becomes 10000
                        // and 11000 stays.
                        pwt.PtMax.Z = pwt.PtMax.Z < 10000 ? 10000 : pwt.PtMax.Z;
                        // FromId C3 with type S builds the key C3_baffleplate_S_conditions.
                        string indentify = c.FromId + "_baffleplate_" + mepInWallType + "_conditions";
                        // When j returns true for any geometry, the loop stops and the whole hole
                        // is skipped.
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
                // Without a tube offset, a hole is kept only if its document name does not contain
                // the conventional-pipe default value. A hole with such a name and no offset
                // matches no branch and is dropped.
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

                    // The geometry to reshape lives on the component hldblAuxiliary_ plus the hole
                    // id; a missing component means the hole adds nothing.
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

                        // Segments with an X difference, or else a Y difference, become vertical
                        // about the start point. Diameter 300 with start Z 1000 gives a start at Z
                        // 850 and an end at the start point's Z 1150. Segments with neither
                        // difference keep their points.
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
                    // The reshaped auxiliary component is cloned as an MEP channel named Duplicate
                    // plus the hole id, parented to the hole with empty children. It is then added
                    // to the document and the list.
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

            // The comparison is exact and case-sensitive; only "Ss" picks HldbSs.
            string calMMValueType = c.CalcPropertyType == @"Ss" ? Cal_CalMMValueType.HldbSs : Cal_CalMMValueType.HldbSq;
            string wordNum = ConvertWordNumber2("II_CalculateDimensions", GetCirCleNumberResult(c, calMMValueType, holeComponentList, "Sz"));
            return new InterResult()
            {
                Exist = true,
                ValueChanged = true,
                TextValue = wordNum,
            };
        }
    }
}
