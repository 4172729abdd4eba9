/*
 * Places the ordinate point on a sweep of a clone of the anchored part. It clones the ByIp anchor
 * and runs ZhuExcpCalculator on the copy with the CCG function name, with the against owner as
 * against point and ByIp. It then picks a sweep of the copy by direction and first parameter and
 * moves c.OridinateIp onto it. Finally it makes the copy a temporary owned by the anchor and
 * returns it under the against owner's parent.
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
    ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.LuqiaoZhu, "SCCG")]
    public class ZhuSccgCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            PropName propName = c.PropEntityEntry.FunctionName as PropName;
            if (propName == null) return InterResult.CARRY_ERROR;
            if (propName != PropName.ZhuScCCGProperty.FindIn()) return InterResult.FUNCTION_NAME_INVALID;

            Part wallPart = (c.Owner as Part);
            Part masterPart = c.AgainstOwner as Part;
            Part ip = c.ByIp.IfcAnchor<Part>();
            if (wallPart == null || masterPart == null) return InterResult.OWNER_IP_INVALID;

            const double textHeigth = 15;
            const double textWidth = 6;
            // AimX stays null unless the wall's sub-part type contains "PARAPETS" in any letter
            // case. Null selects the Y-axis branch with parameter 15 instead of the Z axis with
            // parameter 6.
            XYZ AimX = null;
            if (wallPart.ParentRelationship is SubPartRelation)
            {
                SubPartRelation subPart = wallPart.ParentRelationship as SubPartRelation;

                if (subPart.rSubPartType.ToString().ToUpper().Contains("PARAPETS"))
                {
                    AimX = new XYZ(0, 0, 1);
                }
            }
            // The clone, not the anchor, is the owner handed to ZhuExcpCalculator and the part
            // returned below.
            var copy = ip.Clone(true) as Part;
            var excalOption = new CalculatorOptions
                {
                    PropEntityEntry = new PropEntityEntry { FunctionName = PropName.ZhuExcpCCGProperty.FindIn() },
                    AgainstIp = masterPart, 
                    AgainstOwner = null,
                    ByIp = masterPart,
                    Owner = copy,
                };
                var excalculator = new ZhuExcpCalculator();
                var result = excalculator.Calculate(excalOption) as InterResult;
                var ip1 = copy;
                if (AimX != null)
                {
                    var gps = ip1.Parametric.AffectedFaces().Cast<GeoSweeping>();
                    // Prefers a sweep whose start position vector is parallel to AimX with first
                    // parameter 6, falling back to the end position; First throws if neither
                    // matches.
                    var gpss = gps.FirstOrDefault(gp => gp.SimpleLine.StartPos.Vector3d.IsParallelTo(AimX.Vector3d) && gp.Parameters.FirstOrDefault() == textWidth);
                    if (gpss == null)
                        gpss = gps.First(gp => gp.SimpleLine.EndPos.Vector3d.IsParallelTo(AimX.Vector3d) && gp.Parameters.FirstOrDefault() == textWidth);
                    // Converts the ordinate point's current position through the chosen sweep's
                    // GetIfcFromLocalPosition and moves the point to the converted position.
                    c.OridinateIp.MoveTo(gpss.GetIfcFromLocalPosition(c.OridinateIp.Position.Point));
                }
                else
                {
                    var gps = ip1.Parametric.AffectedFaces().Cast<GeoSweeping>();
                    var gpss = gps.FirstOrDefault(gp => gp.SimpleLine.StartPos.Vector3d.IsParallelTo(XYZ.Y_Axis.Vector3d) && gp.Parameters.FirstOrDefault() == textHeigth);
                    if (gpss == null)
                        gpss = gps.First(gp => gp.SimpleLine.EndPos.Vector3d.IsParallelTo(XYZ.Y_Axis.Vector3d) && gp.Parameters.FirstOrDefault() == textHeigth);
                    c.OridinateIp.MoveTo(gpss.GetIfcFromLocalPosition(c.OridinateIp.Position.Point));
                }
            // Registers the copy as owned by the anchor with the Temporaries reason before it is
            // returned.
            ip1.SetOwner(ip, Part.OwnerReason.Temporaries);
            return InterResult.SUCCESS_1(masterPart.Parent, ip1);
        }
    }
}
