using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>The part of a component's body a member makes (its ModelElementType value).</summary>
    public enum ModelElementType
    {
        None = 0,
        BODY = 1,
        BODY_FLOOR = 2,
        BODY_KING = 3
    }

    public partial class ModelInstance
    {
        /// <summary>The components the instance is made of (its children).</summary>
        public IList<ModelInstance> Members
        {
            get { return Children ?? new List<ModelInstance>(); }
        }

        /// <summary>What identifies the instance (its Id as text).</summary>
        public string Identity
        {
            get { return Id.ToString(); }
        }

        /// <summary>The members making the given part of the body (by their ModelElementType value).</summary>
        public IList<ModelInstance> GetMembers(ModelElementType type)
        {
            return Members.Where(m => (int)m.GetNamedNumber("ModelElementType") == (int)type).ToList();
        }
    }
}
