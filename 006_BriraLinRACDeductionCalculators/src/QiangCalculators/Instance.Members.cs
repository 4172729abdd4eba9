using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>The unit of the quantity a calculation rule works on (E: volume).</summary>
    public enum SpaceUnitType
    {
        None = 0,
        E = 1
    }

    public partial class Instance
    {
        /// <summary>The material of its owner the instance stands for (its own material).</summary>
        public string RefMaterialName
        {
            get { return MaterialName; }
        }

        /// <summary>Whether the instance stands for its owner's material (it has an owner and a material).</summary>
        public bool IsMaterialProperty
        {
            get { return !string.IsNullOrEmpty(RefMaterialName) && FindOwnerComponent() != null; }
        }

        /// <summary>The component the instance belongs to: the one hosting its element.</summary>
        public ModelInstance FindOwnerComponent()
        {
            return Relative;
        }

        /// <summary>The faces of the instance's solid.</summary>
        public InstanceFaces InnerGeo
        {
            get { return new InstanceFaces(Solid); }
        }
    }

    public class InstanceFaces
    {
        private const double SquareMmPerSquareFoot = 304.8 * 304.8;
        private readonly ISolid _solid;

        public InstanceFaces(ISolid solid)
        {
            _solid = solid;
        }

        /// <summary>Each face's normal (at its centre) and whole area (mm²).</summary>
        public IList<FaceArea> GetFaceArea()
        {
            if (_solid == null || _solid.Faces == null)
            {
                return new List<FaceArea>();
            }
            return _solid.Faces.Cast<IFace>().Select(f => new FaceArea(FaceUtils.GetFaceCenterPointNormal(f), f.Area * SquareMmPerSquareFoot)).ToList();
        }
    }

    public class FaceArea
    {
        public FaceArea(XYZ normal, double grossArea)
        {
            N = normal;
            GrossArea = grossArea;
        }

        public XYZ N { get; private set; }
        public double GrossArea { get; private set; }
    }

    public static class VectorExtensions
    {
        /// <summary>Whether the two directions are parallel (either way; false without both).</summary>
        public static bool IsParallel(this XYZ vector, XYZ other)
        {
            return vector != null && other != null && !vector.IsZeroLength() && !other.IsZeroLength()
                   && vector.Normalize().CrossProduct(other.Normalize()).GetLength() < 1e-6;
        }
    }
}
