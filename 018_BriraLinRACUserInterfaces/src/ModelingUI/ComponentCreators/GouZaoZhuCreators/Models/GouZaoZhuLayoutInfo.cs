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

        /// <summary>A column picked by hand: from this point to EndPoint (the same place, or a segment of a chain).</summary>
        public Autodesk.Revit.DB.XYZ StartPoint { get; set; }

        public Autodesk.Revit.DB.XYZ EndPoint { get; set; }

        /// <summary>The direction (degrees from the x axis) from StartPoint to EndPoint.</summary>
        public double RotationAngle { get; set; }

        /// <summary>The component the entry stands for: the wall before layout, the column once made.</summary>
        public BriraLin.RAC.Core.DB.Component.Instances.ModelInstance ModelInstance { get; set; }

        /// <summary>The wall the columns are laid on (found for the entry before layout).</summary>
        public Autodesk.Revit.DB.Wall Wall { get; set; }

        /// <summary>The wall stands from the storey's bottom to its top.</summary>
        public bool IsAllFloorWall { get; set; }

        /// <summary>The thickness (mm) of the thickest wall meeting this one; null when none meets it.</summary>
        public double? InterSectLength { get; set; }

        /// <summary>The size of the column made (its width, as "240B").</summary>
        public string SizeData { get; set; }

        /// <summary>The size rules the wall is laid out by.</summary>
        public System.Collections.Generic.IList<BriraLin.RAC.Core.AutoLayoutDatas.GouZaoZhuSizeData> SizeDatas { get; set; }

        /// <summary>The columns laid out on the wall.</summary>
        public System.Collections.Generic.IList<GouZaoZhuLayoutInfo> Columns { get; set; }

    }
}
