using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The host being deducted (the base component) and the components around it.</summary>
        public HostComponentView HostComponent
        {
            get { return new HostComponentView(BaseComponent); }
        }
    }

    /// <summary>A host and the components meeting it in the current model.</summary>
    public class HostComponentView
    {
        public HostComponentView(ModelInstance host)
        {
            Host = host;
            Components = new HostComponents(host);
        }

        public ModelInstance Host { get; private set; }

        public HostComponents Components { get; private set; }
    }

    /// <summary>The components meeting a host: which of them it holds, which lies under it.</summary>
    public class HostComponents
    {
        private readonly ModelInstance _host;

        public HostComponents(ModelInstance host)
        {
            _host = host;
        }

        /// <summary>The components meeting the host.</summary>
        public IList<ModelInstance> All
        {
            get { return CurrentModel.GetIntersectComponents(_host); }
        }

        /// <summary>
        /// The component under the host: of those meeting it, the one whose top is highest at or
        /// below the host's bottom (null when none is).
        /// </summary>
        public ModelInstance DownInstance
        {
            get
            {
                var box = _host == null ? null : _host.BoundingBox;
                if (box == null)
                {
                    return null;
                }
                return All.Where(c => c.BoundingBox != null && c.BoundingBox.ZMax <= box.ZMin + 1e-6)
                    .OrderByDescending(c => c.BoundingBox.ZMax).FirstOrDefault();
            }
        }

        /// <summary>Whether the component meets the host.</summary>
        public bool CheckIsContain(ModelInstance component)
        {
            return component != null && All.Any(c => c.Id == component.Id);
        }
    }
}
