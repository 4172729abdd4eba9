using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The category of an instance: its component type (it stands for that type where one is wanted), the
    /// type's name and the instance's material.
    /// </summary>
    public class InstanceCategory
    {
        private readonly ModelInstance _instance;

        public InstanceCategory(ModelInstance instance)
        {
            _instance = instance;
        }

        public ComponentType Type
        {
            get { return _instance.ComponentType; }
        }

        /// <summary>The name of the component type.</summary>
        public string Name
        {
            get { return Type.ToString(); }
        }

        /// <summary>The instance's material names.</summary>
        public string MaterialName
        {
            get { return _instance.MaterialName; }
        }

        public static implicit operator ComponentType(InstanceCategory category)
        {
            return category.Type;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
