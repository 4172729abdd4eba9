using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>A component as the stair deductions filter it: its type and whether it is calculated.</summary>
    public interface IComponent
    {
        ComponentType ComponentType { get; }
        bool IfCanCalculate { get; }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>How a component's deduct components are gathered over the floor areas.</summary>
    public enum ModelInstanceType
    {
        None = 0,
        FIXALLAREACOMPONENTSSTARTROOOMFORALLSTOREY,
        FIXSIGLEAREACOMPONENTSTART,
        FIXALLAREACOMPONENTSSTART
    }

    public partial class ModelInstance : IComponent
    {
        /// <summary>Whether the instance is calculated (its element is in the model).</summary>
        public bool IfCanCalculate
        {
            get { return IsActived; }
        }

        /// <summary>Where the instance is: the floor area it stands in.</summary>
        public InstanceLocation Location
        {
            get { return new InstanceLocation(); }
        }

        /// <summary>The instance's named value (null without it).</summary>
        public object GetAttribute(string name)
        {
            return GetNamedValue(name);
        }

        /// <summary>The instance's value under the code: its result, else its element's parameter.</summary>
        public InstancePropertyValue GetPropertyValue(string code)
        {
            return new InstancePropertyValue(GetPropertyValue<object>(code, null));
        }
    }

    public class InstanceLocation
    {
        public FloorArea FloorArea
        {
            get { return new FloorArea(); }
        }
    }

    /// <summary>The components of the floor area a component stands in: those meeting it.</summary>
    public class FloorArea
    {
        /// <summary>The components meeting the component on its storey.</summary>
        public IList<ModelInstance> GetEntitiesStart(ModelInstance component)
        {
            return CurrentModel.GetIntersectComponents(component).Where(c => c.LevelID == null || c.LevelID == component.LevelID).ToList();
        }

        /// <summary>The components meeting the component on every storey.</summary>
        public IList<ModelInstance> GetEntitiesStartRoom(ModelInstance component)
        {
            return CurrentModel.GetIntersectComponents(component);
        }

        /// <summary>The components meeting the component on its storey, the deleted ones left out.</summary>
        public IList<ModelInstance> GetEntitiesStartExceptCommitRemove(ModelInstance component)
        {
            return GetEntitiesStart(component).Where(c => !c.IsDeleted).ToList();
        }
    }
}
