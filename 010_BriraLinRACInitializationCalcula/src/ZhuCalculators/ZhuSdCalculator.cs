/*
 * Produces property changes for the Sr and Sd function names from a part that ZhuExcpCalculator
 * derives from the wall. It first finds YQD children of that part whose truncated weighted length
 * divided by 5 equals the ordinate value. For a sub-part wall with such a match, Sd runs
 * ZhuExcpCalculator again on the matched child and returns a ChangeObj carrying half a sweep's
 * length, while Sr returns fixed size changes for that child. Otherwise the changes target the
 * derived part, or its SC child when its CutResult reads TRUE.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared),
    ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LuqiaoZhu, "Sd")]
    public class ZhuSdCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            PropName propName = c.PropEntityEntry.FunctionName as PropName;
            if (propName == null) return InterResult.CARRY_ERROR;
            if (propName != PropName.ZhuSrProperty.FindIn() &&
                propName != PropName.ZhuSdProperty.FindIn())
                return InterResult.FUNCTION_NAME_INVALID;

            Part wallPart = (c.Owner as Part);
            if (wallPart == null) return InterResult.OWNER_IP_INVALID;
            // The wall is both owner and against owner, and the first Part in the result becomes
            // ip, which every later step reads.
            var excalOption = new CalculatorOptions
            {
                PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuExcpProperty.FindIn() },
                AgainstIp = null,
                AgainstOwner = wallPart,
                ByIp = null,
                Owner = wallPart,
            };
            var excalculator = new ZhuExcpCalculator();
            var result = excalculator.Calculate(excalOption) as InterResult;
            var ip = result.RData.OfType<Part>().First();
            // dddd keeps the direct children of ip whose PartID text is exactly "YQD" and whose
            // length matches the ordinate value.
            var dddd=ip.GetIfcChildren().Where(ps =>
            {
                if (ps.PartID.ToString() == "YQD")
                {
                    var weight = ps.Parametric.AffectedFaces().Sum(i => i.Area);
                    var partLength = 0;
                    // partLength is an int, so each face's area-weighted length is truncated
                    // before it is added. Example: areas 2 and 6 with lengths 100 and 200 give
                    // weight 8 and 25 + 150 = 175, and 175 / 5 = 35 by integer division, so the
                    // child matches when OridinateValue is 35. With no faces, partLength stays 0
                    // and the child is left out.
                    foreach (var rnd in ps.Parametric.AffectedFaces().Cast<GeoSweeping>())
                    {
                        partLength += (int)(rnd.Area * rnd.SimpleLine.EndPos.EuclideanDistance(rnd.SimpleLine.StartPos) / weight);
                    }
                    if (partLength > 0)
                    {
                        int length = partLength / 5;
                        return length == c.OridinateValue;
                    }
                }
                return false;
            }).ToArray();
            Point aimStp = null, aimNep = null;
            // Exactly one child of the wall must have a PartID containing "SCCHANGDU" in any
            // letter case; Single throws on none or several.
            var textp = wallPart.GetIfcChildren().Single(p => p.PartID.ToString().ToUpper().Contains("SCCHANGDU"));
            // textLength is not changed below, so every llen derived from it is 0 - 20 - 380 =
            // -400, and every hlen is 15 - 380 = -365.
            double textLength = 0;
            const double textHeigth = 15;
            const double textWidth = 6;
            XYZ aimX = new XYZ(1, 0, 0), aimY = new XYZ(0, 1, 0);
            if (wallPart.ParentRelationship is SubPartRelation)
            {
                SubPartRelation subPart = wallPart.ParentRelationship as SubPartRelation;
                if (subPart!=null && subPart.rSubPartType.ToString().ToUpper().Contains("PARAPETS"))
                    aimX = new XYZ(0, 0, 1);
                // A matched YQD child is handled only for sub-part walls, and only the first match
                // is used; with no match, control falls through to the part-based path.
                if (dddd.Length != 0)
                {
                    if (subPart != null  && subPart.rSubPartType.ToString().ToUpper().Contains("PARAPETS"))
                        aimX = new XYZ(0, 0, 1);
                    if (propName == PropName.ZhuSdProperty.FindIn())
                    {
                        // The second ZhuExcpCalculator run takes the matched child as against
                        // owner and ip as owner; its first Part, ip2, supplies the sweep measured
                        // below.
                        var excalOption2 = new CalculatorOptions
                        {
                            PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuExcpProperty.FindIn() },
                            AgainstIp = null,
                            AgainstOwner = dddd[0] as Part,
                            ByIp = null,
                            Owner = ip,
                        };
                        var excalculator2 = new ZhuExcpCalculator();
                        var result2 = excalculator2.Calculate(excalOption2) as InterResult;
                        var ip2 = result2.RData.OfType<Part>().First();
                        if (aimX != null)
                        {
                            var gps = ip2.Parametric.AffectedFaces().Cast<GeoSweeping>();
                            var gpss = gps.FirstOrDefault(gp => gp.SimpleLine.StartPos.Vector3d.IsParallelTo(aimX.Vector3d) && gp.Parameters.FirstOrDefault() == textWidth);
                            if (gpss == null)
                                gpss = gps.First(gp => gp.SimpleLine.EndPos.Vector3d.IsParallelTo(aimX.Vector3d) && gp.Parameters.FirstOrDefault() == textWidth);
                            aimStp = gpss.SimpleLine.StartPos;
                            aimNep = gpss.SimpleLine.EndPos;
                        }
                        else
                        {
                            var gps = ip2.Parametric.AffectedFaces().Cast<GeoSweeping>();
                            var gpss = gps.FirstOrDefault(gp => gp.SimpleLine.StartPos.Vector3d.IsParallelTo(aimY.Vector3d) && gp.Parameters.FirstOrDefault() == textHeigth);
                            if (gpss == null)
                                gpss = gps.First(gp => gp.SimpleLine.EndPos.Vector3d.IsParallelTo(aimY.Vector3d) && gp.Parameters.FirstOrDefault() == textHeigth);
                            aimStp = gpss.SimpleLine.StartPos;
                            aimNep = gpss.SimpleLine.EndPos;
                        }
                        // llen is half the chosen sweep line's length, e.g. endpoints 600 apart
                        // give 300. The ChangeObj pairs the matched child with textp, the D
                        // property name and this value.
                        var llen = aimNep.EuclideanDistance(aimStp) / 2;
                        return InterResult.SUCCESS2(ip.Parent,ip, ip2, new ChangeObj(dddd[0] as Part, textp, PropName.ZhuDProperty.FindIn(), llen));
                    }
                    else
                    {
                        var llen = textLength - 20 - 380;
                        var hlen = textHeigth - 380;
                        // Sr returns four changes for the matched child: DK -400, DH -365, DW 1500
                        // and DL 380.
                        return InterResult.SUCCESS(dddd[0] as Part, new ChangeResult(PropName.ZhuDKProperty.FindIn(), llen), new ChangeResult(PropName.ZhuDHProperty.FindIn(), hlen),
                            new ChangeResult(PropName.ZhuDWProperty.FindIn(), 1500), new ChangeResult(PropName.ZhuDLProperty.FindIn(), 380));
                    }
                }

            }
            Part scPart = ip;
            // When ip's CutResult parameter reads exactly "TRUE", the single child whose
            // upper-cased PartID contains "SC" replaces ip; Single throws on none or several.
            if (ip.Parametric.GetGeoParameter("CutResult").ReadValue().ToString() == "TRUE")
            scPart = ip.GetIfcChildren().Single(delegate(Part ps1)
            {
                return ps1.PartID.ToString().ToUpper().Contains("SC");
            });
            if (propName == PropName.ZhuSdProperty.FindIn())
            {
                // Chooses the sweep by aimX with first parameter 6, or by aimY with 15 when aimX
                // is null, falling back from start to end position; First throws if nothing
                // matches.
                if (aimX != null)
                {
                    var gps = scPart.Parametric.AffectedFaces().Cast<GeoSweeping>();
                    var gpss = gps.FirstOrDefault(gp => gp.SimpleLine.StartPos.Vector3d.IsParallelTo(aimX.Vector3d) && gp.Parameters.FirstOrDefault() == textWidth);
                    if (gpss == null)
                        gpss = gps.First(gp => gp.SimpleLine.EndPos.Vector3d.IsParallelTo(aimX.Vector3d) && gp.Parameters.FirstOrDefault() == textWidth);
                    aimStp = gpss.SimpleLine.StartPos;
                    aimNep = gpss.SimpleLine.EndPos;
                }
                else
                {
                    var gps = scPart.Parametric.AffectedFaces().Cast<GeoSweeping>();
                    var gpss = gps.FirstOrDefault(gp => gp.SimpleLine.StartPos.Vector3d.IsParallelTo(aimY.Vector3d) && gp.Parameters.FirstOrDefault() == textHeigth);
                    if (gpss == null)
                        gpss = gps.First(gp => gp.SimpleLine.EndPos.Vector3d.IsParallelTo(aimY.Vector3d) && gp.Parameters.FirstOrDefault() == textHeigth);
                    aimStp = gpss.SimpleLine.StartPos;
                    aimNep = gpss.SimpleLine.EndPos;
                }
                // The change targets the measured part's parent when it has one, otherwise the
                // measured part itself.
                if (scPart.Parent!=null)
                scPart = scPart.Parent as Part;
                var llen = aimNep.EuclideanDistance(aimStp) / 2;
                return InterResult.SUCCESS(scPart, new ChangeResult(PropName.ZhuDProperty.FindIn(), llen));
            }
            else
            {
                // Uses the same fixed values as the matched-child Sr case, applied to scPart
                // instead.
                var llen = textLength - 20 - 380;
                var hlen = textHeigth - 380;
                return InterResult.SUCCESS(scPart, new ChangeResult(PropName.ZhuDKProperty.FindIn(), llen), new ChangeResult(PropName.ZhuDHProperty.FindIn(), hlen),
                    new ChangeResult(PropName.ZhuDWProperty.FindIn(), 1500), new ChangeResult(PropName.ZhuDLProperty.FindIn(), 380));
            }
        }
    }
}
