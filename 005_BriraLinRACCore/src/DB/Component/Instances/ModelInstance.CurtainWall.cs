using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>What a curtain wall part is.</summary>
    public enum CurtainWallModelType
    {
        Other,
        Vertical_Mullion,
        Horizontal_Mullion
    }

    /// <summary>The curtain wall model of a part: what it is.</summary>
    public class CurtainWallModel
    {
        public CurtainWallModel(CurtainWallModelType modelType)
        {
            ModelType = modelType;
        }

        public CurtainWallModelType ModelType { get; private set; }
    }

    /// <summary>A component as a curtain wall part: its model and its Revit elements.</summary>
    public interface ICurtainWallModelInstance
    {
        CurtainWallModel Model { get; }
        IList<object> RvtElements { get; }
    }

    public partial class ModelInstance : ICurtainWallModelInstance
    {
        /// <summary>The instance's Revit elements (its element; none without one).</summary>
        public IList<object> RvtElements
        {
            get { return Instance == null ? new List<object>() : new List<object> { new RvtElement(Instance) }; }
        }

        /// <summary>A mullion is vertical when its box is taller than it is wide or long.</summary>
        CurtainWallModel ICurtainWallModelInstance.Model
        {
            get
            {
                var box = BoundingBox;
                if (!(Instance is IMullion) || box == null)
                {
                    return new CurtainWallModel(CurtainWallModelType.Other);
                }
                var vertical = box.ZMax - box.ZMin > System.Math.Max(box.XMax - box.XMin, box.YMax - box.YMin);
                return new CurtainWallModel(vertical ? CurtainWallModelType.Vertical_Mullion : CurtainWallModelType.Horizontal_Mullion);
            }
        }
    }

    /// <summary>A Revit element of a component, its built-in parameters read.</summary>
    public class RvtElement
    {
        private readonly IElement _element;

        public RvtElement(IElement element)
        {
            _element = element;
        }

        public IParameter GetProperty(BuiltInParameter parameter)
        {
            return _element.get_Parameter(parameter);
        }
    }
}
