/*
 * Abstract base for the YAOXIAN adapters that adds section-shape helpers on top of
 * BasePropAdapter. GetSectionFaceShape calls GetFaceShape, which reads the shape of the face
 * GetSectionFace takes along the element's longest direction.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    public abstract class YaoXianCommonAdapter : BasePropAdapter
    {
        protected string GetSectionFaceShape(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            // "L" is the starting value, so LFace and any ShapeType other than UFace both return
            // "L"; only UFace gives "U".
            string FaceShape = "L";
            var shape = GetFaceShape(f);
            switch (shape)
            {
                case ShapeType.LFace: FaceShape = "L"; break;
                case ShapeType.UFace: FaceShape = "U"; break;
            }
            return FaceShape;
        }

        protected ShapeType GetFaceShape(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            return GetSectionFace(f).GetFaceShape();// 面形状
        }

        protected BriraLin.RvtWrapper.Core.DB.IFace GetSectionFace(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            // The section face is requested for the direction GetLongestDirection returns for this
            // same element.
            return f.GetSectionFace(f.GetLongestDirection());
        }
    }


}
