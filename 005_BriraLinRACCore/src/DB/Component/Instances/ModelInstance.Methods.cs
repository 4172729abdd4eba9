using BriraLin.RAC.Core.DB.MethodApply;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// The number of the instance's component type as text: the key the method screens group instances by
        /// (a number, since under Mono an alias may stand for the type's name).
        /// </summary>
        public string ComponentTypeId
        {
            get { return ((int)ComponentType).ToString(); }
        }

        /// <summary>
        /// The text the method screens show for the instance: its name, else its Revit unique id.
        /// </summary>
        public string DisplayValue
        {
            get { return string.IsNullOrEmpty(Name) ? RvtId : Name; }
        }

        /// <summary>
        /// The method a screen last assigned to the instance; the model's method managers hold the method made of it.
        /// </summary>
        public MethodAssignment MethodAssignment { get; set; }

        /// <summary>
        /// The method item the instance is counted by (0 for none).
        /// </summary>
        public int MethodItemId { get; set; }

        /// <summary>
        /// Whether the instance's type keeps it out of intersections: it has no component type.
        /// </summary>
        public bool IsExcludeType()
        {
            return ComponentType == Types.ComponentType.Null;
        }
    }
}
