using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models
{
    /// <summary>
    /// The beam type a ring beam is laid out as: made of the model's beam family (BaseSymbol) and
    /// named by its size, width x height in mm (the layout makes the type when the model lacks it).
    /// </summary>
    public class QuanLiangFamilyType
    {
        public QuanLiangFamilyType(IFamilySymbol baseSymbol, string width, string height)
        {
            BaseSymbol = baseSymbol;
            Width = width;
            Height = height;
        }

        public IFamilySymbol BaseSymbol { get; private set; }

        public string Width { get; private set; }

        public string Height { get; private set; }

        /// <summary>
        /// The name of the type: 圈梁 width x height.
        /// </summary>
        public string TypeName
        {
            get { return "圈梁 " + Width + "x" + Height; }
        }

        /// <summary>
        /// The host's family symbol the type is made of.
        /// </summary>
        public Autodesk.Revit.DB.FamilySymbol UnderlyingObject
        {
            get
            {
                var element = BaseSymbol as BriraLin.RvtWrapper.DB.Element;
                return element == null ? null : element.RvtElement as Autodesk.Revit.DB.FamilySymbol;
            }
        }
    }
}
