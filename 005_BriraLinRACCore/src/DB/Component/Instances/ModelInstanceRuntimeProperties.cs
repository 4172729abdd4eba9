using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// What the calculation keeps on an instance while it runs: the instances that stand for it in
    /// a host other than Revit, and the log of how its values changed.
    /// </summary>
    public class ModelInstanceRuntimeProperties
    {
        private readonly List<string> _logs = new List<string>();

        public ModelInstance Context { get; set; }

        public ModelInstance SelfContext { get; set; }

        public IList<string> Logs
        {
            get { return _logs; }
        }

        public void Log(string message)
        {
            lock (_logs)
            {
                _logs.Add(message);
            }
        }
    }
}
