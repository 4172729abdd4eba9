/*
 * Sizes parts for the Scd and Scr function names from the against part's area-weighted sweep
 * length and a direction chosen by the wall's sub-part type. The Scr branch runs ZhuExcpCalculator
 * on the wall, picks one sweep of the resulting part and writes half its length as "L" on the
 * against part's parent. The other branch writes values derived from the averaged length and
 * constants into "L", "W" and "H" of the against part. When the sub-part type names an opening, it
 * then writes a second set of constants.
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
    ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LuqiaoZhu, "SC")]
    public class ZhuScCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            PropName propName = c.PropEntityEntry.FunctionName as PropName;
            if (propName == null) return InterResult.CARRY_ERROR;
            if (propName != PropName.ZhuScdProperty.FindIn() &&
                propName != PropName.ZhuScrProperty.FindIn())
                return InterResult.FUNCTION_NAME_INVALID;

            Part wallPart = (c.Owner as Part);
            Part masterPart = c.AgainstOwner as Part;

            if (wallPart == null || masterPart == null) return InterResult.OWNER_IP_INVALID;

            // weight is the total area of the against part's affected faces and divides each
            // face's share below.
            var weight = masterPart.Parametric.AffectedFaces().Sum(i => i.Area);
            double textLength = 0;
            // textLength is the area-weighted mean of the sweep line lengths. Example: areas 2 and
            // 6 with lengths 100 and 200 give weight 8 and 2*100/8 + 6*200/8 = 25 + 150 = 175.
            // Every affected face must be a GeoSweeping or Cast throws; with no faces, textLength
            // stays 0.
            foreach (var rnd in masterPart.Parametric.AffectedFaces().Cast<GeoSweeping>())
            {
                textLength += (rnd.Area * rnd.SimpleLine.EndPos.EuclideanDistance(rnd.SimpleLine.StartPos) / weight);
            }
            const double textHeigth = 15;
            const double textWidth = 6;


            // op becomes 1 only for sub-part types containing "OPENING", and aimX moves from the X
            // axis to the Z axis for types containing "PARAPETS". Both tests upper-case the type
            // name first, so letter case does not matter.
            var op = 0;
            Point aimStp = null, aimNep = null;
            XYZ aimX = new XYZ(1, 0, 0), aimY = new XYZ(0, 1, 0);
            if (wallPart.ParentRelationship is SubPartRelation)
            {
                SubPartRelation subPart = wallPart.ParentRelationship as SubPartRelation;
                if (subPart.rSubPartType.ToString().ToUpper().Contains("OPENING"))
                {
                    op = 1;
                }
                if (subPart.rSubPartType.ToString().ToUpper().Contains("PARAPETS"))
                {
                    aimX = new XYZ(0, 0, 1);
                }
            }

            if (propName == PropName.ZhuScrProperty.FindIn())
            {
                // Runs ZhuExcpCalculator with the wall as owner and the against part as against
                // owner; the first Part in its data is measured here and returned as moved.
                var excalOption = new CalculatorOptions
                {
                    PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuExcpProperty.FindIn() },
                    AgainstIp = null,
                    AgainstOwner = masterPart,
                    ByIp = null,
                    Owner = wallPart,
                };
                var excalculator = new ZhuExcpCalculator();
                var result = excalculator.Calculate(excalOption) as InterResult;
                var ip = result.RData.OfType<Part>().First();
                var textp = masterPart.Parent as Part;
                if (aimX != null)
                {
                    var gps = ip.Parametric.AffectedFaces().Cast<GeoSweeping>();
                    // Takes the first sweep whose start position vector is parallel to aimX and
                    // whose first parameter equals 6, otherwise one whose end position vector is;
                    // First throws when neither exists.
                    var gpss = gps.FirstOrDefault(gp => gp.SimpleLine.StartPos.Vector3d.IsParallelTo(aimX.Vector3d) && gp.Parameters.FirstOrDefault() == textWidth);
                    if (gpss == null)
                        gpss = gps.First(gp => gp.SimpleLine.EndPos.Vector3d.IsParallelTo(aimX.Vector3d) && gp.Parameters.FirstOrDefault() == textWidth);
                    aimStp = gpss.SimpleLine.StartPos;
                    aimNep = gpss.SimpleLine.EndPos;
                }
                else
                {
                    var gps = ip.Parametric.AffectedFaces().Cast<GeoSweeping>();
                    var gpss = gps.FirstOrDefault(gp => gp.SimpleLine.StartPos.Vector3d.IsParallelTo(aimY.Vector3d) && gp.Parameters.FirstOrDefault() == textHeigth);
                    if (gpss == null)
                        gpss = gps.First(gp => gp.SimpleLine.EndPos.Vector3d.IsParallelTo(aimY.Vector3d) && gp.Parameters.FirstOrDefault() == textHeigth);
                    aimStp = gpss.SimpleLine.StartPos;
                    aimNep = gpss.SimpleLine.EndPos;
                }
                // llen is half the chosen sweep line's length, e.g. endpoints 800 apart give 400,
                // and is written as "L" on the against part's parent.
                var llen = aimNep.EuclideanDistance(aimStp) / 2;
                if (!textp.Parametric.GetGeoParameter("L").WriteValue(llen))
                {
                    RecordError("L:" + llen);
                    return InterResult.EDIT_FAIL;
                }
                return InterResult.MOVE(ip.Parent, ip);
            }
            else
            {
                // llen is textLength minus 400, and hlen is always 15 - 380 = -365; with
                // textLength 175 this writes L = -225, W = 1500 and H = -365.
                var llen = textLength - 20 - 380;
                var hlen = textHeigth - 380;
                if (!masterPart.Parametric.GetGeoParameter("L").WriteValue(llen))
                {
                    RecordError("L:" + llen);
                    return InterResult.EDIT_FAIL;
                }
                if (!masterPart.Parametric.GetGeoParameter("W").WriteValue(1500))
                {
                    RecordError("W:" + 1500);
                    return InterResult.EDIT_FAIL;
                }
                if (!masterPart.Parametric.GetGeoParameter("H").WriteValue(hlen))
                {
                    RecordError("H:" + hlen);
                    return InterResult.EDIT_FAIL;
                }
                // For opening sub-parts the values just written are replaced by L 100, W 1500, H
                // 2500 and zero offsets. Any failed write returns EDIT_FAIL at once without
                // undoing earlier writes.
                if (op == 1)
                {
                    if (!masterPart.Parametric.GetGeoParameter("L").WriteValue(100))
                    {
                        RecordError("L:" + 100);
                        return InterResult.EDIT_FAIL;
                    }
                    if (!masterPart.Parametric.GetGeoParameter("W").WriteValue(1500))
                    {
                        RecordError("W:" + 1500);
                        return InterResult.EDIT_FAIL;
                    }
                    if (!masterPart.Parametric.GetGeoParameter("H").WriteValue(2500))
                    {
                        RecordError("H:" + 2500);
                        return InterResult.EDIT_FAIL;
                    }
                    if (!masterPart.Parametric.GetGeoParameter("XOffset").WriteValue(0))
                    {
                        RecordError("XOffset:" + 0);
                        return InterResult.EDIT_FAIL;
                    }
                    if (!masterPart.Parametric.GetGeoParameter("YOffset").WriteValue(0))
                    {
                        RecordError("YOffset:" + 0);
                        return InterResult.EDIT_FAIL;
                    }
                }
                // Returns the against part itself as the moved result.
                return InterResult.MOVE_SUCCESS(new Part[] { masterPart });
            }
        }
    }
}
