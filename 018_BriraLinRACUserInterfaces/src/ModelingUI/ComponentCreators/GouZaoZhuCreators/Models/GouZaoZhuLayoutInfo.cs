using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models
{
    /// <summary>
    /// One column placement: type, host wall, size, position, angle, bottom offset, toothed-joint
    /// length, material and code.
    /// </summary>
    public partial class GouZaoZhuLayoutInfo
    {

        public Autodesk.Revit.DB.FamilySymbol GzFamilySymbol { get; set; }
        public BriraLin.RAC.Core.DB.Component.Instances.ModelInstance ParentWall { get; set; }

        /// <summary>
        /// Length and Width are kept as text, unlike Height, so callers must parse them before
        /// doing arithmetic.
        /// </summary>
        public string Length { get; set; }

        public string Width { get; set; }

        public double Height { get; set; }

        public XYZ LayoutPoint { get; set; }

        public double Angle { get; set; }

        public double ButtomOffset { get; set; }

        public double MaYaChaLength { get; set; }

        public string Material { get; set; }

        public string BianHao { get; set; }

    }
}
