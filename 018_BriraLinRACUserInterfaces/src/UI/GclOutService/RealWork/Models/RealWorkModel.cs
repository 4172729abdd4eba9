/*
 * Holds one component instance's quantity row: names, layer and location text, a numeric Work
 * value with its expression, two identifiers and flags. It is a plain property bag with no logic
 * or checks.
 */
using System;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.Component.Types;
using WCF = System.Windows.Forms;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models
{
    public class RealWorkModel
    {
        public string ComponentName { get; set; }
        public string LayerInfo { get; set; }
        public double Work { get; set; }
        public string ComponentNumber { get; set; }
        public string LocationInfo { get; set; }
        public string Expression { get; set; }
        public Guid InstanceId { get; set; }
        public int ElementId { get; set; }
        public string Sxlx { get; set; }
        public bool IsInUse { get; set; }
    }
}
