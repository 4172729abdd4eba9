using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>An element of a model's drawing: the component it stands for and whether it has a form of its own (a family's).</summary>
    public class CADModelElement
    {
        public CADModelElement(Guid instanceId, bool isExistForm)
        {
            InstanceId = instanceId;
            IsExistForm = isExistForm;
        }

        public Guid InstanceId { get; private set; }

        public bool IsExistForm { get; private set; }
    }

    /// <summary>Reads the elements of a model's drawing.</summary>
    public static class CADModelElementParse
    {
        /// <summary>
        /// The elements of the model in the file (the current project's, when the file is its): one per
        /// component with an element, with a form when the element is a family instance; none for another file.
        /// </summary>
        public static IList<CADModelElement> Parse(string filePath, object boundaryAdaptedTo)
        {
            var model = CurrentModel.Model;
            if (model == null || !string.Equals(model.PathName ?? string.Empty, filePath ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            {
                return new List<CADModelElement>();
            }
            return CurrentModel.Instances.Where(c => c.Instance != null).Select(c => new CADModelElement(c.Id, c.Instance is IFamilyInstance)).ToList();
        }
    }

    /// <summary>An ordinary component of a drawing (the model makes plain components; none is of this kind).</summary>
    public class NormalInstance : ModelInstance
    {
    }

    /// <summary>How a model was built: drawn, or generated from a frame (图框).</summary>
    public static class Build_Type
    {
        public const double Build_Normal = 0.0;
        public const double Build_TK = 1.0;
    }

    public static class MathNew2
    {
        /// <summary>Whether two numbers are equal within 1e-6.</summary>
        public static bool EqualAssert(double a, double b)
        {
            return Math.Abs(a - b) < 1e-6;
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>Quantities of an item's component.</summary>
    public static class Caculator
    {
        private const double SquareMetresPerSquareFoot = 0.3048 * 0.3048;

        /// <summary>
        /// The surface of the item (m²): the largest face of its component's solid (the face the reference
        /// names is that component's); 0 without a solid.
        /// </summary>
        public static decimal CalculateModelArea(BriraLin.RAC.Core.Calculate.PropertyAdapter.I_QiTaMian model, object reference)
        {
            var solid = model.Component == null || model.Component.Instance == null ? null : model.Component.Solid;
            var area = solid == null ? 0.0 : solid.Faces.Cast<IFace>().Select(f => f.Area).DefaultIfEmpty(0.0).Max();
            return (decimal)(area * SquareMetresPerSquareFoot);
        }
    }
}
