using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The instances of the model the instance is in.</summary>
        public InstanceDatabase Database
        {
            get { return new InstanceDatabase(); }
        }
    }

    /// <summary>The instances of the current model, found by id.</summary>
    public class InstanceDatabase
    {
        public IList<ModelInstance> Find(IEnumerable<Guid> ids)
        {
            var wanted = new HashSet<Guid>(ids ?? Enumerable.Empty<Guid>());
            return CurrentModel.Instances.Where(c => wanted.Contains(c.Id)).ToList();
        }
    }
}
