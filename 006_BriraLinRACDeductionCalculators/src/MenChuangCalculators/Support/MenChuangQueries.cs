using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Query
{
    /// <summary>
    /// A query for the instances of a kind in the calculation's context; the kind is a component
    /// type or its name.
    /// </summary>
    public class ModelInstanceQuery
    {
        public object Category { get; set; }

        internal ComponentType? Type
        {
            get
            {
                if (Category is ComponentType)
                {
                    return (ComponentType)Category;
                }
                ComponentType type;
                return Category != null && System.Enum.TryParse(Category.ToString().Trim(), out type) ? type : (ComponentType?)null;
            }
        }

        public CalculationContext Context { get; set; }
    }

    /// <summary>A query for the rooms (with what is assembled in them) of some kinds.</summary>
    public class RoomAssemblysQuery
    {
        public RoomAssemblysQuery()
        {
            Categorys = new List<ComponentType>();
        }

        public CalculationContext Context { get; set; }
        public IList<ComponentType> Categorys { get; private set; }

        /// <summary>Whether only instances in use are taken.</summary>
        public bool Actived { get; set; }
    }

    /// <summary>Runs queries over the current model.</summary>
    public static class ComponentQueryService
    {
        /// <summary>The instances of the queried kind.</summary>
        public static ModelInstanceList ExecuteQuery(ModelInstanceQuery query)
        {
            var type = query.Type;
            return new ModelInstanceList(CurrentModel.Instances.Where(c => type.HasValue && c.ComponentType == type.Value));
        }

        /// <summary>The instances of the queried kinds (those in use only, when asked).</summary>
        public static ModelInstanceList ExecuteRoomQuery(RoomAssemblysQuery query)
        {
            return new ModelInstanceList(CurrentModel.Instances.Where(c => query.Categorys.Contains(c.ComponentType)
                                                                          && (!query.Actived || c.IsActived)));
        }
    }
}

namespace BriraLin.RAC.Core.Constants
{
    /// <summary>The names of component properties.</summary>
    public static class ComponentProperties
    {
        public const string ASSEMBLY_ID = "ASSEMBLY_ID";
        public const string BEAM_TOPICLEVELID = "BEAM_TOPICLEVELID";
        public const string NVKHB_TOPICLEVELID = "NVKHB_TOPICLEVELID";
        public const string TIEPICHUANG_TOPICLEVELID = "TIEPICHUANG_TOPICLEVELID";
    }

    /// <summary>The names of component parameters.</summary>
    public static class ComponentParameters
    {
        public const string ASSEMBLY_ID = "ASSEMBLY_ID";
    }

    /// <summary>The ids of properties.</summary>
    public static class PropertyIDConstants
    {
        public const string PROP_ASSEMBLY_ID = "ASSEMBLY_ID";
    }
}

namespace BriraLin.RAC.Core.Utils
{
    /// <summary>Reads the properties of component kinds.</summary>
    public static class PropertyDataHelper
    {
        /// <summary>
        /// The property of the first instance of the kind meeting the context's component, as text
        /// (null without one).
        /// </summary>
        public static string GetComponentTypeProperty(CalculationContext context, ComponentType type, string property)
        {
            var instance = CurrentModel.GetIntersectComponents(context.MainComponent).FirstOrDefault(c => c.ComponentType == type);
            var value = instance == null ? null : instance.GetNamedValue(property);
            return value == null ? null : value.ToString();
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.MenChuangCalculators
{
    /// <summary>A hole as a model instance (the model keeps none apart).</summary>
    public class HoleInstance : ModelInstance
    {
    }
}
