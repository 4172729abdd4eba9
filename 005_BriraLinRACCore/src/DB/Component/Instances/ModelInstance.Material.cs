namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>How a component is built: as an item of its own, or included in a quota's content.</summary>
    public enum ConstructType
    {
        普通 = 0,
        包括在定额内容中 = 1
    }

    public partial class ModelInstance
    {
        /// <summary>The material the instance is made of.</summary>
        public ComponentMaterial ComponentMaterial
        {
            get { return new ComponentMaterial(MaterialName); }
        }

        /// <summary>The name of the element's type ("family:type"; null without an element).</summary>
        public string TypeName
        {
            get { return Instance == null ? null : new BriraLin.RAC.Core.Calculate.PropertyAdapter.ElementContext(Instance).FamilyTypeName; }
        }

        /// <summary>How the instance is built (its ConstructType value).</summary>
        public ConstructType ConstructType
        {
            get { return (ConstructType)(int)GetNamedNumber("ConstructType"); }
        }
    }

    public class ComponentMaterial
    {
        public ComponentMaterial(string materialName)
        {
            MaterialName = materialName;
        }

        public string MaterialName { get; private set; }
    }
}
